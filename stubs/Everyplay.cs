// Stand-in for the Everyplay video-recording SDK: opens its pages by printing; uploads report through the events.
using System;

public static class Everyplay
{
    public delegate void UploadDelegate(int videoId);

#pragma warning disable CS0067 // raised by the SDK's uploads, of which the stand-in makes none
    public static event UploadDelegate UploadDidStart;
    public static event UploadDelegate UploadDidComplete;
#pragma warning restore CS0067

    public static void Show()
    {
        Console.WriteLine("Everyplay.Show");
    }

    public static void PlayLastRecording()
    {
        Console.WriteLine("Everyplay.PlayLastRecording");
    }
}
