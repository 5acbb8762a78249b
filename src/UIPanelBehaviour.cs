using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every window script. UIManager builds the prefab named after the class, adds the
/// script and calls Show; the script works through the hooks below, each called at the moment its
/// name says:
///   OnAwake, then OnRegEvent   when the script is added (Awake);
///   OnShow(args)               on every Show, with the arguments given to UIManager.OnShowWindow;
///   OnStart                    as a coroutine before the first OnUpdate (Start);
///   OnUpdate                   every frame while the window is active;
///   OnReShow                   when the shown window is activated again after being hidden
///                              (a window under a HideOther_SecondWindow, a guide or story window);
///   OnClose                    when UIManager closes the window, just before it is destroyed;
///   OnUnregEvent, then OnBeginDestroy   when the window is destroyed, closed or not (OnDestroy).
/// Listeners added in OnRegEvent therefore live exactly as long as the window.
/// </summary>
public class UIPanelBehaviour : MonoBehaviour
{
    // Set by UIManager: how the window was shown, the first-level window under it and the window
    // it covers, which closing makes current (and shows again after HideOther_SecondWindow).
    public UIWindowShowMode ShowType;
    public GameObject FirstWindow;
    public GameObject PreWindow;

    // The window's background, found by the panels that use it in OnAwake.
    protected GameObject Background_;

    private bool IsShown_ = false;

    void Awake()
    {
        OnAwake();
        OnRegEvent();
    }

    void Start()
    {
        StartCoroutine(OnStart());
    }

    void Update()
    {
        OnUpdate();
    }

    void OnEnable()
    {
        if (IsShown_)
        {
            OnReShow();
        }
    }

    void OnDestroy()
    {
        OnUnregEvent();
        OnBeginDestroy();
    }

    public void Show(params object[] args)
    {
        IsShown_ = true;
        OnShow(args);
    }

    // Closing destroys the window at once, so UIManager's list no longer counts it.
    public void CloseWindow()
    {
        OnClose();
        DestroyImmediate(gameObject);
    }

    protected virtual void OnAwake() { }
    protected virtual IEnumerator OnStart() { yield break; }
    protected virtual void OnShow(params object[] args) { }
    protected virtual void OnReShow() { }
    protected virtual void OnUpdate() { }
    protected virtual void OnClose() { }
    protected virtual void OnRegEvent() { }
    protected virtual void OnUnregEvent() { }
    protected virtual void OnBeginDestroy() { }
}
