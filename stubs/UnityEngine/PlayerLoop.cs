// Stand-in for the Unity engine: the player loop (frames, scene loading, script messages,
// coroutines, Invoke, destroys), Time and Input, and the terminal that reads typed commands and
// delivers them as touches.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal const float Step = 1f / 30f;

        internal static readonly List<GameObject> roots_ = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts_ = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines_ = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes_ = new List<PendingInvoke>();
        static readonly List<KeyValuePair<Object, float>> destroys_ = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes_ = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder_ = new List<string>();

        static bool inFrame_;
        static string pendingScene_;
        static AsyncOperation pendingSceneOperation_;
        static bool quitDone_;
        static bool terminal_;
        static float waitUntil_;
        static readonly HashSet<GameObject> held_ = new HashSet<GameObject>();  // pressed by a typed press, not yet released
        static readonly List<GameObject> letGo_ = new List<GameObject>();  // a typed drag's touch, released after the next frame

        public static readonly List<Func<Component, string>> Describers = new List<Func<Component, string>>();

        // Set by the NGUI stand-in: puts the text into the input on that object and submits it.
        public static Func<GameObject, string, bool> TypeHandler;

        // Set by the NGUI stand-in: where a touch on the object lands, by one of its components.
        public static Func<Component, Vector3?> TouchPoint;

        public static bool Quitting { get; private set; }

        internal sealed class PendingInvoke
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
            public float Repeat;
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes_.ContainsKey(name)) sceneOrder_.Add(name);
            scenes_[name] = build;
        }

        // In-process (tests): a fresh world with the first scene loaded; frames are driven by the caller.
        public static void Start(string firstScene)
        {
            // A new start is a new run of the program: the previous one ends as on quitting.
            DoQuit();
            foreach (GameObject root in roots_) root.DestroyQuietly(false);
            roots_.Clear();
            scripts_.Clear();
            coroutines_.Clear();
            invokes_.Clear();
            destroys_.Clear();
            pendingScene_ = null;
            Quitting = false;
            quitDone_ = false;
            terminal_ = false;
            held_.Clear();
            letGo_.Clear();
            Time.Reset();
            Input.mousePosition = Vector3.zero;
            Resources.cache_.Clear();
            Application.persistentDataPath_ = null;
            PlayerPrefs.Reload();
            Application.loadedLevelName_ = null;
            LoadScene(firstScene);
        }

        // From a terminal: frames paced to real time, typed commands read between frames, until
        // Application.Quit or the end of the input.
        public static void Run(string firstScene)
        {
            Start(firstScene);
            terminal_ = true;
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            Console.WriteLine("Type 'help' for the commands.");
            Stopwatch clock = Stopwatch.StartNew();
            double next = 0;
            while (!Quitting)
            {
                Frame();
                string line;
                while (!Quitting && Time.time >= waitUntil_ && lines.TryTake(out line))
                {
                    string output = Command(line);
                    if (!string.IsNullOrEmpty(output)) Console.WriteLine(output);
                }
                if (lines.IsCompleted && Time.time >= waitUntil_) Application.Quit();
                next += Step;
                double sleep = next - clock.Elapsed.TotalSeconds;
                if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
            }
            Frame();
        }

        // One frame: Start, Update, Invoke, coroutines, LateUpdate, end-of-frame coroutines, destroys,
        // then a requested scene load or quit.
        public static void Frame()
        {
            if (quitDone_) return;
            inFrame_ = true;
            try
            {
                Time.Advance();
                RunStarts();
                foreach (MonoBehaviour script in scripts_.ToArray())
                    if (script.started_ && Runs(script)) script.SendEngineMessage("Update");
                RunInvokes();
                RunCoroutines(false);
                foreach (MonoBehaviour script in scripts_.ToArray())
                    if (script.started_ && Runs(script)) script.SendEngineMessage("LateUpdate");
                RunCoroutines(true);
                foreach (GameObject go in letGo_.ToArray()) Messages.Send(go, "OnPress", false, true, false);
                letGo_.Clear();
                RunDestroys();
                if (pendingScene_ != null) LoadScene(pendingScene_);
                if (Quitting) DoQuit();
            }
            finally
            {
                inFrame_ = false;
            }
            if (!terminal_) Thread.Sleep(1);
        }

        public static void RunFor(float seconds)
        {
            float end = Time.time + seconds - Step / 2;
            while (Time.time < end && !quitDone_) Frame();
        }

        public static bool RunUntil(Func<bool> done, float maxWallSeconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (quitDone_ || clock.Elapsed.TotalSeconds > maxWallSeconds) return false;
                Frame();
            }
            return true;
        }

        static bool Runs(MonoBehaviour script)
        {
            return !script.destroyed_ && script.enabled_ && script.gameObject_.Live;
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour script in scripts_.ToArray())
                {
                    if (script.started_ || !script.awoken_ || !Runs(script)) continue;
                    script.started_ = true;
                    any = true;
                    script.SendEngineMessage("Start");
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes_.Add(new PendingInvoke { Target = target, Method = method, Due = Time.time + time, Repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke invoke in invokes_.ToArray())
            {
                if (invoke.Target.destroyed_) { invokes_.Remove(invoke); continue; }
                if (Time.time < invoke.Due || !invokes_.Contains(invoke)) continue;
                if (invoke.Repeat > 0) invoke.Due += invoke.Repeat;
                else invokes_.Remove(invoke);
                System.Reflection.MethodInfo method = Messages.Find(invoke.Target.GetType(), invoke.Method, null, false);
                if (method == null) Debug.LogError("Trying to Invoke method: " + invoke.Target.GetType().Name + "." + invoke.Method + " couldn't be called.");
                else Messages.Call(invoke.Target, method, null);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines_.ToArray())
                if (coroutine.WaitsForEndOfFrame == endOfFrame && coroutine.Ready && coroutine.owner_.gameObject_.Live) coroutine.Step();
            coroutines_.RemoveAll(c => c.done_ || c.owner_.destroyed_);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines_) if (coroutine.owner_ == owner) coroutine.Stop();
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys_.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var pending in destroys_.ToArray())
            {
                if (pending.Value > Time.time + Step / 2) continue;
                destroys_.Remove(pending);
                Object.DestroyImmediate(pending.Key);
            }
            scripts_.RemoveAll(s => s.destroyed_);
        }

        // Application.LoadLevel: done at the end of the frame, or at once between frames.
        internal static AsyncOperation RequestScene(string name)
        {
            pendingSceneOperation_ = new AsyncOperation();
            AsyncOperation operation = pendingSceneOperation_;
            if (inFrame_) pendingScene_ = name;
            else LoadScene(name);
            return operation;
        }

        static void LoadScene(string name)
        {
            bool wasInFrame = inFrame_;
            inFrame_ = true; // a load or quit asked for while building waits for the end of a frame
            try
            {
                BuildScene(name);
            }
            finally
            {
                inFrame_ = wasInFrame;
            }
        }

        static void BuildScene(string name)
        {
            pendingScene_ = null;
            Action build;
            if (!scenes_.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (GameObject root in roots_.ToArray()) if (!root.keep_) root.DestroyTree();
            scripts_.RemoveAll(s => s.destroyed_);
            Application.loadedLevelName_ = name;
            build();
            int index = sceneOrder_.IndexOf(name);
            foreach (MonoBehaviour script in scripts_.ToArray())
                if (Runs(script)) script.SendEngineMessage("OnLevelWasLoaded", index);
            if (pendingSceneOperation_ != null) pendingSceneOperation_.isDone_ = true;
        }

        // Application.Quit: done at the end of the frame, or at once between frames.
        internal static void RequestQuit()
        {
            Quitting = true;
            if (!inFrame_) DoQuit();
        }

        static void DoQuit()
        {
            if (quitDone_) return;
            quitDone_ = true;
            foreach (MonoBehaviour script in scripts_.ToArray())
                if (Runs(script)) script.SendEngineMessage("OnApplicationQuit");
            foreach (GameObject root in roots_.ToArray()) root.DestroyTree();
        }

        // --- the terminal ---

        const string Help =
            "click PATH        tap the object at PATH: OnPress(true), OnPress(false), OnClick\n" +
            "                  (e.g. click UI Root/LoginPanel/Center_Anchor/Background/UCLoginContainer/LoginBtn)\n" +
            "press PATH        send OnPress(true) (a long press: release it later)\n" +
            "release PATH      send OnPress(false)\n" +
            "drag PATH DX DY   send OnDrag(delta) and move the pointer by DX, DY pixels (one pixel is one UI unit);\n" +
            "                  unless PATH is held by a press, it is pressed before and released after\n" +
            "drag PATH ONTO    the same, moving the pointer from the object at PATH to the object at path ONTO\n" +
            "type PATH TEXT    put TEXT into the input at PATH and submit it\n" +
            "wait SECONDS      let the game run\n" +
            "show              list the active objects with what they show\n" +
            "quit              quit the game\n" +
            "help              this list\n" +
            "A PATH names one object per part; siblings of one name are Name, Name#2, Name#3 ... as show lists them.";

        public static string Command(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0) return "";
            int space = line.IndexOf(' ');
            string verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            GameObject target;
            switch (verb)
            {
                case "help":
                    return Help;
                case "show":
                    return Show();
                case "quit":
                    Application.Quit();
                    return "quitting";
                case "wait":
                    float seconds;
                    if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "usage: wait SECONDS";
                    if (terminal_) waitUntil_ = Time.time + seconds;
                    else RunFor(seconds);
                    return "";
                case "click":
                case "press":
                case "release":
                    target = Resolve(rest);
                    if (target == null) return "no active object at " + rest;
                    if (!Touchable(target)) return rest + " does not take touches (its collider is disabled)";
                    Input.mousePosition = ScreenPoint(target);
                    bool received;
                    if (verb == "click")
                    {
                        // A tap: NGUI sends the press, the release and the click together.
                        received = Messages.Send(target, "OnPress", true, true, false);
                        received |= Messages.Send(target, "OnPress", false, true, false);
                        received |= Messages.Send(target, "OnClick", null, false, false);
                    }
                    else
                    {
                        received = Messages.Send(target, "OnPress", verb == "press", true, false);
                        if (verb == "press") held_.Add(target);
                        else held_.Remove(target);
                    }
                    return received ? "" : "nothing at " + rest + " answers " + (verb == "click" ? "OnClick" : "OnPress");
                case "drag":
                    float dx, dy;
                    string dragPath = null;
                    GameObject onto = null;
                    Vector3 delta = Vector3.zero;
                    if (words.Length >= 3 && float.TryParse(words[words.Length - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dx)
                        && float.TryParse(words[words.Length - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dy))
                    {
                        dragPath = string.Join(" ", words, 0, words.Length - 2);
                        delta = new Vector3(dx, dy, 0);
                        target = Resolve(dragPath);
                        if (target == null) return "no active object at " + dragPath;
                    }
                    else
                    {
                        // drag PATH ONTO-PATH: the pointer goes from the one object to the other.
                        target = null;
                        for (int n = 1; n < words.Length && onto == null; n++)
                        {
                            dragPath = string.Join(" ", words, 0, n);
                            target = Resolve(dragPath);
                            onto = target != null ? Resolve(string.Join(" ", words, n, words.Length - n)) : null;
                        }
                        if (onto == null) return "usage: drag PATH DX DY, or drag PATH ONTO-PATH (both active objects)";
                    }
                    // An object not held by a typed press is touched, dragged and let go after a frame, as one gesture.
                    bool gesture = !held_.Contains(target);
                    if (gesture || onto != null) Input.mousePosition = ScreenPoint(target);
                    if (gesture) Messages.Send(target, "OnPress", true, true, false);
                    if (onto != null) delta = ScreenPoint(onto) - Input.mousePosition;
                    Input.mousePosition = Input.mousePosition + delta;
                    received = Messages.Send(target, "OnDrag", new Vector2(delta.x, delta.y), true, false);
                    if (gesture) letGo_.Add(target);
                    return received || !gesture ? "" : "nothing at " + dragPath + " answers OnDrag";  // a held touch's pointer moves anyway
                case "type":
                    for (int n = words.Length; n > 0; n--)
                    {
                        string path = string.Join(" ", words, 0, n);
                        target = Resolve(path);
                        if (target == null) continue;
                        string text = string.Join(" ", words, n, words.Length - n);
                        if (TypeHandler == null || !TypeHandler(target, text)) return "no input at " + path;
                        return "";
                    }
                    return "no active object at " + rest;
                default:
                    return "unknown command '" + verb + "'; type 'help'";
            }
        }

        // Where the camera of the object's UI sees a touch on the object on the screen.
        static Vector3 ScreenPoint(GameObject go)
        {
            Vector3 at = go.transform_.position;
            foreach (Component c in go.components_)
            {
                Vector3? point = TouchPoint != null ? TouchPoint(c) : null;
                if (point.HasValue) { at = point.Value; break; }
            }
            Camera camera = CameraUnder(go.transform_.root);
            return Camera.WorldToScreen(at - (camera != null ? camera.Origin : Vector3.zero));
        }

        static Camera CameraUnder(Transform t)
        {
            foreach (Component c in t.gameObject_.components_) if (c is Camera) return (Camera)c;
            foreach (Transform child in t.children_)
            {
                Camera found = CameraUnder(child);
                if (found != null) return found;
            }
            return null;
        }

        // An object with a disabled collider does not take touches.
        static bool Touchable(GameObject go)
        {
            Collider collider = go.GetComponent<Collider>();
            return collider == null || collider.enabled;
        }

        // A path from a root object (or from any active object of that name), without growing placeholders.
        internal static GameObject Resolve(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/');
            if (parts[0].Length == 0) return null;
            foreach (GameObject go in roots_.ToArray().Where(r => r.Live).Concat(GameObject.AllLive()))
            {
                if (go.name != parts[0]) continue;
                Transform found = go.transform_;
                for (int i = 1; i < parts.Length && found != null; i++) found = Child(found, parts[i]);
                if (found != null && found.gameObject_.Live) return found.gameObject_;
            }
            return null;
        }

        // Active siblings of one name are told apart as Name#2, Name#3, ... (the first keeps its name).
        static Transform Child(Transform parent, string part)
        {
            int hash = part.LastIndexOf('#'), nth;
            if (hash <= 0 || !int.TryParse(part.Substring(hash + 1), out nth)) nth = 1;
            else part = part.Substring(0, hash);
            foreach (Transform child in parent.children_)
                if (child.name == part && child.gameObject_.activeSelf_ && --nth == 0) return child;
            return null;
        }

        static string Show()
        {
            StringBuilder text = new StringBuilder();
            foreach (GameObject root in roots_.ToArray()) if (root.Live) ShowTree(root, root.name, text);
            return text.ToString().TrimEnd('\n');
        }

        static void ShowTree(GameObject go, string path, StringBuilder text)
        {
            text.Append(path);
            foreach (Component c in go.components_)
                foreach (Func<Component, string> describe in Describers)
                {
                    string shown = describe(c);
                    if (shown != null) text.Append("  [").Append(shown).Append(']');
                }
            text.Append('\n');
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (Transform child in go.transform_.children_)
            {
                if (!child.gameObject_.activeSelf_) continue;
                int nth;
                seen[child.name] = nth = seen.TryGetValue(child.name, out nth) ? nth + 1 : 1;
                ShowTree(child.gameObject_, path + "/" + child.name + (nth > 1 ? "#" + nth : ""), text);
            }
        }
    }

    public static class Time
    {
        internal static int frameCount_;
        static float time_;
        static readonly Stopwatch realtime_ = Stopwatch.StartNew();

        internal static void Reset() { frameCount_ = 0; time_ = 0; }
        /// <summary>
        /// Each Frame call advances the frame count by one and the clock by exactly Step. Thirty
        /// frames therefore read as one second, however long they took in wall time. Unity advances
        /// its clock by the measured frame time.
        /// </summary>
        internal static void Advance() { frameCount_++; time_ += PlayerLoop.Step; }

        public static float time { get { return time_; } }
        /// <summary>
        /// In this stub, deltaTime is always Step (1/30 s). In Unity it is the measured length of
        /// the last frame, scaled by timeScale.
        /// </summary>
        public static float deltaTime { get { return PlayerLoop.Step; } }
        /// <summary>
        /// Here timeScale is fixed at 1 and cannot be set, so scaled and unscaled time never
        /// differ. In Unity, scripts can set timeScale to slow, speed up or pause scaled time.
        /// </summary>
        public static float timeScale { get { return 1f; } }
        /// <summary>
        /// This clock starts when the Time class is first used, and Reset does not restart it, so
        /// it keeps running across PlayerLoop.Start calls. Unity counts from application startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)realtime_.Elapsed.TotalSeconds; } }
    }

    /// <summary>
    /// Only the pointer position exists here. It holds whatever PlayerLoop.Start or the last
    /// terminal command set. In Unity, mousePosition is read-only for scripts and follows the real
    /// pointer.
    /// </summary>
    public static class Input
    {
        // Moved by the terminal's touches (see PlayerLoop.Command).
        public static Vector3 mousePosition { get; internal set; }
    }
}
