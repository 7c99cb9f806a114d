// Stand-in for the analytics services (Firebase and the game's behaviour tracking) and for the
// sound player: each call prints one line.
using System;

public static class FirebaseAnalyticsUtil
{
    public static void recordUserBehavior(string name) => Console.WriteLine($"  [firebase] {name}");
    public static void SendEvent(string name, string value) => Console.WriteLine($"  [firebase] {name} {value}");
}

public static class UserBehaviorUtil
{
    public static void TrackUserBehavior(string page, string action, bool value) => Console.WriteLine($"  [behavior] {page} {action} {value}");
}

public static class SoundHelper
{
    public static void Button() => Console.WriteLine("  [sound] button");
    public static void DialogAppear() => Console.WriteLine("  [sound] dialog appear");
}
