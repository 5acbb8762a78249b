// Stand-in for the on-screen log console plug-in, written from its callers (AppInitializer,
// LoginSceneMgr, UIHomeManager): the console added last is the Instance, and it keeps its
// Visible flag; there is no screen to draw the log on.
using UnityEngine;

public class UnityGuiConsole : MonoBehaviour
{
    public static UnityGuiConsole Instance { get; private set; }

    public bool Visible { get; set; }

    void Awake()
    {
        Instance = this;
    }
}
