// Stand-in for the Prime31 Facebook plug-in for Android: the share dialog prints its fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
    public static class FacebookAndroid
    {
        // The plug-in connects to the native SDK here; the stand-in has nothing to set up.
        public static void init(bool printKeyHash)
        {
        }

        public static void showFacebookShareDialog(Dictionary<string, object> parameters)
        {
            Console.WriteLine("FacebookAndroid.showFacebookShareDialog: " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
