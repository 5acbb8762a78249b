using UnityEngine;

/// <summary>
/// The program's entry point. The game's scenes are not files here, so each scene the code loads
/// is built by a builder that creates only the objects the scripts expect to find already there;
/// everything else the scripts create themselves. The first scene (build index 0) is never loaded
/// by name.
/// </summary>
public static class GameStart
{
    public const string FirstScene = "Start";

    static void Main()
    {
        RegisterScenes();
        PlayerLoop.Run(FirstScene);
    }

    public static void RegisterScenes()
    {
        // AppInitializer finds "Main Camera" in Awake; LoadingPanel must be up for its prompts and
        // NetworkManager before GameLogic.Awake in "Login".
        PlayerLoop.RegisterScene(FirstScene, () =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            CreatePanel("LoadingPanel", CreateUIRoot()).AddComponent<LoadingPanel>();
            new GameObject("NetworkManager").AddComponent<NetworkManager>();
            new GameObject("AppInitializer").AddComponent<AppInitializer>();
        });
        PlayerLoop.RegisterScene("Login", () =>
        {
            new GameObject("LoginSceneMgr").AddComponent<LoginSceneMgr>();
            CreatePanel("LoginPanel", CreateUIRoot()).AddComponent<LoginPanel>();
        });
        PlayerLoop.RegisterScene("CreateRole", () =>
        {
            CreatePanel("CreateRolePanel", CreateUIRoot()).AddComponent<CreateRolePanel>();
        });
        // GameLogic.InitUI builds the whole home screen.
        PlayerLoop.RegisterScene("Game", () => { });
    }

    // The NGUI root of a scene with its camera; UIManager finds both by name in Awake.
    static GameObject CreateUIRoot()
    {
        GameObject uiRoot = new GameObject("UI Root");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = uiRoot.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        uiRoot.AddComponent<UIManager>();
        return uiRoot;
    }

    // A panel placed in the scene, from its template (art, so a placeholder).
    static GameObject CreatePanel(string name, GameObject uiRoot)
    {
        GameObject panel = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UI/" + name));
        panel.name = name;
        panel.transform.parent = uiRoot.transform;
        return panel;
    }
}
