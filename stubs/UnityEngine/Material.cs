// Stand-in for the engine's Material (UnityEngine): named shader colours, "_Color" being color.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		internal readonly Dictionary<string, Color> colors;
		internal Renderer owner;
		public Material() { colors = new Dictionary<string, Color> { ["_Color"] = Color.white }; }
		internal Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }
		public Color color { get => colors["_Color"]; set => colors["_Color"] = value; }
		public void SetColor(string name, Color color) => colors[name] = color;
	}
}
