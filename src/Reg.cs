/*
 * Holds the app-wide singletons, the event dispatcher and the platform calls, plus an image folder
 * and a screen size read once, when the class first loads.
 */
using System.IO;
using UnityEngine;

public static class Reg
{
    public static readonly EventDispatcher EventDispatcher = new EventDispatcher();

    public static readonly DevicePlatform PlatformAPI = new DevicePlatform();

    // Screenshots are saved here before they are shared.
    public static readonly string ImgSavedPath = Path.Combine(Application.persistentDataPath, "images");

    public static readonly Vector2 ScreenSize = new Vector2(Screen.width, Screen.height);
}
