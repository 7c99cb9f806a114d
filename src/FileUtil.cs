using System;
using System.IO;

public static class FileUtil
{
    /// <summary>
    /// Writes the bytes, making the folder first; false when writing fails.
    /// </summary>
    public static bool SaveBin(string path, byte[] bytes)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
    }
}
