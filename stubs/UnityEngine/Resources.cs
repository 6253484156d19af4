// Stand-in for the engine's Resources (UnityEngine): assets registered by the host, else files under <app folder>/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Resources {
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, string> files;

		// Path without extension, '/'-separated -> file.
		static Dictionary<string, string> Files {
			get {
				if (files != null) return files;
				var root = Path.Combine(AppContext.BaseDirectory, "Resources");
				files = new Dictionary<string, string>();
				if (Directory.Exists(root))
					foreach (var f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
						files.TryAdd(Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/'), f);
				return files;
			}
		}

		internal static void Forget() { cache.Clear(); files = null; }

		public static Object Load(string path) {
			if (Engine.resources.TryGetValue(path, out var o) || cache.TryGetValue(path, out o)) return o;
			if (!Files.TryGetValue(path, out var f)) return null;
			var name = Path.GetFileNameWithoutExtension(f);
			// Other extensions leave o null, and that null is cached. For example, a .xml or
			// .bytes file gives null, unlike Unity, which loads it as a TextAsset.
			switch (Path.GetExtension(f).ToLowerInvariant()) {
				case ".json": case ".txt": o = new TextAsset { name = name, text = File.ReadAllText(f) }; break;
				case ".wav": case ".ogg": case ".mp3": o = new AudioClip { name = name }; break;
				case ".png": case ".jpg": o = new Sprite { name = name }; break;
			}
			return cache[path] = o;
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			var dir = path.TrimEnd('/') + "/";
			return Files.Keys.Concat(Engine.resources.Keys).Where(k => k.StartsWith(dir, StringComparison.Ordinal)).Distinct()
				.Select(Load).OfType<T>().OrderBy(a => a.name, StringComparer.Ordinal).ToArray();
		}
	}
}
