using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Small helpers shared by the UI and the start-up code.
/// </summary>
public static class sjUtility
{
    private static System.Random Random_ = new System.Random();

    // A random index in [0, max).
    public static int RandGet(uint max)
    {
        return Random_.Next((int)max);
    }

    // The client's local time as sent to the server, e.g. "2016-05-01 10:00:00".
    public static string FormatTime(DateTime time)
    {
        return time.ToString("yyyy-MM-dd HH:mm:ss");
    }

    // Creates the folder a file is about to be written in.
    public static void CreateDirByFilePath(string filePath)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
    }

    // Puts the object and all its children, active or not, on the named layer.
    public static void SetLayerRecursively(GameObject go, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        foreach (Transform child in go.transform.GetComponentsInChildren<Transform>(true))
        {
            child.gameObject.layer = layer;
        }
    }
}
