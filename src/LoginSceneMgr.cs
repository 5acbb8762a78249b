using UnityEngine;

public class LoginSceneMgr : MonoBehaviour
{
    private GameObject GameLogic_;
    private static bool IsHasClone_ = false;
    // Use this for initialization

    void Start()
    {
        // The static flag survives scene reloads, so returning to the login scene does not create
        // a second GameLogic object.
        if (!IsHasClone_)
        {
            // Nothing here marks this object to survive a scene load, so the flag assumes it is
            // kept alive by other code.
            GameLogic_ = new GameObject("GameLogic");
            GameLogic_.AddComponent<GameLogic>();
            GameLogic_.AddComponent<UIGlobal>();
            GameLogic_.AddComponent<UnityGuiConsole>();
            IsHasClone_ = true;
        }
    }//Start

    // Update is called once per frame
    void Update()
    {

    }//Update
}//class
