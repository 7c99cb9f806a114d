// Stand-in for the device platform behind Reg.PlatformAPI: each call prints one line. The player
// has not paid for ad removal; only a test's own call to SetAdFreeUser says otherwise.
using System;

public class DevicePlatform
{
    private bool isAdFreeUser;

    public void ReportEvent(string category, string action, string label) => Print("ReportEvent", category, action, label);
    public void ShowToast(string message) => Print("ShowToast", message);
    public void AskFriend(string levelId) => Print("AskFriend", levelId);
    public void ShareImg(string path) => Print("ShareImg", path);
    public void ShareApp() => Print("ShareApp");
    public void PrintLog(string message) => Print("PrintLog", message);
    public void LogFBEvent(string name) => Print("LogFBEvent", name);
    public bool IsAdFreeUser() => isAdFreeUser;
    public void SetAdFreeUser(bool value) => isAdFreeUser = value;

    private static void Print(string call, params string[] args) => Console.WriteLine($"  [platform] {call}({string.Join(", ", args)})");
}
