// Stand-in for the on-screen log console plug-in, written from its callers (AppInitializer,
// LoginSceneMgr, UIHomeManager): the console added last is the Instance, and it keeps its
// Visible flag; there is no screen to draw the log on, so `show` tells that the console is shown.
using System.Runtime.CompilerServices;
using UnityEngine;

public class UnityGuiConsole : MonoBehaviour
{
    public static UnityGuiConsole Instance { get; private set; }

    public bool Visible { get; set; }

    void Awake()
    {
        Instance = this;
    }

#pragma warning disable CA2255 // a library module initializer is meant here: it hooks the console into the terminal
    [ModuleInitializer]
#pragma warning restore CA2255
    internal static void Register()
    {
        PlayerLoop.Describers.Add(component => component is UnityGuiConsole console && console.Visible ? "console shown" : null);
    }
}
