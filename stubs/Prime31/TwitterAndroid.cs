// Stand-in for the Prime31 Twitter plug-in for Android: logged out until the login dialog is shown; posts print.
using System;

namespace Prime31
{
    public static class TwitterAndroid
    {
        static bool loggedIn;

        // The plug-in registers the app's keys with the native SDK here; the stand-in has no server.
        public static void init(string consumerKey, string consumerSecret)
        {
        }

        public static bool isLoggedIn()
        {
            return loggedIn;
        }

        public static void showLoginDialog()
        {
            Console.WriteLine("TwitterAndroid.showLoginDialog");
            loggedIn = true;
        }

        public static void postStatusUpdate(string status)
        {
            Console.WriteLine("TwitterAndroid.postStatusUpdate: " + status);
        }
    }
}
