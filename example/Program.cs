// The start: does the engine's part and no more. Loads the boot objects from src/Assets/, lets the game's
// AppLauncher boot, runs the frame loop, prints the active screens with their texts and controls, and
// passes typed commands to the controls: click <button>, type <field> <text>, choose <dropdown> <option>,
// toggle <toggle>, slide <slider> <value>, tap <x> <y> [times], tile <board tile id>, key <KeyCode>, wait <frames>,
// show, quit; it ends when the game quits. The game scene is built from its prefab under Scenes/ when the game
// loads it; an exception in a handler is logged and the loop goes on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorvaTor.ScreenModule;
using TMPro;
using TorsaNix.Network.UI;
using TorsaNix.UserInterface.SSO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    private const float FRAME = 1f / 60f;

    public static int Main(string[] args)
    {
        string assets = FindAssets();   // the command line is the game's (DebugModule reads its flags)
        AssetLoader.Use(assets);
        EngineLoop.BuildScene = name => { if (AssetLoader.Exists("Scenes/" + name)) Object.Instantiate(AssetLoader.Load<GameObject>("Scenes/" + name)); };
        // The build's runtime configuration (Production unless TM_RUNTIME_CONFIGURATION names another, e.g. Development)
        string configuration = Environment.GetEnvironmentVariable("TM_RUNTIME_CONFIGURATION");
        if (!string.IsNullOrEmpty(configuration)) AssetLoader.Load<RuntimeConfig>("RuntimeConfig").configurationType = Enum.Parse<RuntimeConfig.ConfigurationType>(configuration);
        try { Object.Instantiate(AssetLoader.Load<GameObject>("Boot")); }
        catch (InvalidDataException e) { Console.Error.WriteLine("Cannot boot: " + e.Message); return 1; }
        for (int i = 0; i < 600 && !Object.FindObjectsOfType<BaseScreen>().Any(s => s.ScreenEnumValue == EScreen.MainMenuScreen); i++)
            EngineLoop.Tick(FRAME);
        Frames(30);
        Show();

        // Lines are read on their own thread, so the frame loop keeps running in real time while it waits
        var lines = new System.Collections.Concurrent.BlockingCollection<string>();
        new System.Threading.Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        string line;
        while (!Application.isQuitRequested && !lines.IsCompleted)
        {
            if (!lines.TryTake(out line, (int)(FRAME * 1000))) { EngineLoop.Tick(FRAME); continue; }
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string rest = words.Length > 1 ? words[1] : "";
            Console.WriteLine("> " + line.Trim());
            try
            {
            switch (words[0])
            {
                case "quit": Application.Quit(); return 0;
                case "show": Show(); continue;
                case "wait": Frames(int.TryParse(rest, out int n) ? n : 1); break;
                case "click": Use<Selectable>(rest, c => Click(c)); break;
                case "toggle": Use<Toggle>(rest, t => t.isOn = !t.isOn); break;
                case "slide": Use<Slider>(First(rest), s => Slide(s, Last(rest))); break;
                case "tap": Tap(rest.Split(' ').Select(w => int.TryParse(w, out int v) ? v : 1).ToArray()); break;
                case "type": if (Find<InputField>(First(rest)) != null) Use<InputField>(First(rest), f => { f.text = Last(rest); f.onEndEdit.Invoke(f.text); });
                    else Use<TMP_InputField>(First(rest), f => { f.text = Last(rest); f.onEndEdit.Invoke(f.text); }); break;
                case "choose": if (Find<Dropdown>(First(rest)) != null) Use<Dropdown>(First(rest), d => d.value = d.options.FindIndex(o => o.text == Last(rest)));
                    else Use<TMP_Dropdown>(First(rest), d => d.value = d.options.FindIndex(o => o.text == Last(rest))); break;
                case "tile": Tile(rest); break;
                case "key": if (Enum.TryParse(rest, out KeyCode key)) { Input.SetKey(key, true); EngineLoop.Tick(FRAME); Input.SetKey(key, false); } break;
                default: Console.WriteLine("commands: click <button>, type <field> <text>, choose <dropdown> <option>, toggle <toggle>, slide <slider> <value>, tap <x> <y> [times], tile <id>, key <KeyCode>, wait <frames>, show, quit"); continue;
            }
            }
            catch (Exception e) { Debug.LogException(e); }   // as Unity logs a handler's exception and goes on
            Frames(30);
            Show();
        }
        if (Application.isQuitRequested) Console.WriteLine("== the game quit ==");
        return Application.quitExitCode;
    }

    private static string First(string aText) { return aText.Split(' ', 2)[0]; }
    private static string Last(string aText) { string[] p = aText.Split(' ', 2); return p.Length > 1 ? p[1] : ""; }

    private static void Frames(int aCount)
    {
        for (int i = 0; i < aCount && !Application.isQuitRequested; i++) { EngineLoop.Tick(FRAME); System.Threading.Thread.Sleep((int)(FRAME * 1000)); }
    }

    /// <summary>A tap on the board tile of that id: the screen point where the main camera sees it.</summary>
    private static void Tile(string aId)
    {
        HexagonalBoardTile tile = Object.FindObjectsOfType<HexagonalBoardTile>().FirstOrDefault(t => t.BoardTileID.ToString() == aId);
        Camera camera = Camera.main;
        if (tile == null || camera == null) { Console.WriteLine("no board tile " + aId); return; }
        Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (tile.transform.position - camera.transform.position);
        float tan = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        Tap(new[] { (int)((local.x / (local.z * tan * camera.aspect) + 1f) / 2f * camera.pixelWidth), (int)((local.y / (local.z * tan) + 1f) / 2f * camera.pixelHeight) });
    }

    /// <summary>Mouse clicks at a screen point (pixels from the bottom left), one press and release a frame apart.</summary>
    private static void Tap(int[] aArgs)
    {
        Input.mousePosition = new Vector3(aArgs.Length > 0 ? aArgs[0] : 0, aArgs.Length > 1 ? aArgs[1] : 0, 0);
        for (int i = 0; i < (aArgs.Length > 2 ? aArgs[2] : 1); i++)
        {
            Input.SetMouseButton(0, true); EngineLoop.Tick(FRAME);
            Input.SetMouseButton(0, false); EngineLoop.Tick(FRAME);
        }
    }

    private static void Click(Selectable aControl)
    {
        var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
        // As in Unity, a handler's exception is logged and the frame loop goes on
        try { foreach (IPointerClickHandler handler in aControl.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(click); }
        catch (Exception e) { Debug.LogException(e.InnerException ?? e); }
    }

    /// <summary>Moves the slider to the value and releases it.</summary>
    private static void Slide(Slider aSlider, string aValue)
    {
        aSlider.value = float.Parse(aValue, System.Globalization.CultureInfo.InvariantCulture);
        var release = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
        foreach (IPointerUpHandler handler in aSlider.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(release);
    }

    /// <summary>The control of that type whose path (from its screen) or label matches, on a shown screen; "name #n" (or "name#n") takes the n-th.</summary>
    private static void Use<T>(string aName, Action<T> aAction) where T : Component
    {
        T control = Find<T>(aName);
        if (control == null) Console.WriteLine("no " + typeof(T).Name + " '" + aName + "' on screen");
        else aAction(control);
    }

    private static T Find<T>(string aName) where T : Component
    {
        int hash = aName.LastIndexOf('#');
        int nth = hash > 0 && int.TryParse(aName.Substring(hash + 1), out int n) && n > 0 ? n : 1;
        if (hash > 0 && int.TryParse(aName.Substring(hash + 1), out _)) aName = aName.Substring(0, hash).TrimEnd();
        T control = Screens().Select(s => s.transform).Concat(Hubs()).SelectMany(s => s.GetComponentsInChildren<T>())
            .Where(c => string.Equals(Path(c.transform), aName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Label(c), aName, StringComparison.OrdinalIgnoreCase)).Skip(nth - 1).FirstOrDefault();
        return control;
    }

    #region Showing
    private static List<Component> Screens()
    {
        ScreenManager manager = Object.FindObjectOfType<ScreenManager>();
        List<BaseScreen> screens = manager != null ? manager.GetActiveScreens() : Object.FindObjectsOfType<BaseScreen>().ToList();
        // The SDK's views (its sign-in, the account check, an alert) are no BaseScreen; they show after the screens
        return screens.Where(s => s != null && s.gameObject.activeInHierarchy).Cast<Component>()
            .Concat(Object.FindObjectsOfType<SignInPopUp>().Where(v => v.gameObject.activeInHierarchy))
            .Concat(Object.FindObjectsOfType<ValidatedAccountPopUp>().Where(v => v.gameObject.activeInHierarchy))
            .Concat(Object.FindObjectsOfType<AlertController>().Where(v => v.gameObject.activeInHierarchy)).ToList();
    }

    private static bool IsView(Transform aObject) { return aObject.GetComponent<BaseScreen>() != null || aObject.GetComponent<SignInPopUp>() != null || aObject.GetComponent<ValidatedAccountPopUp>() != null || aObject.GetComponent<AlertController>() != null; }

    private static int s_ShownURLs;

    private static void Show()
    {
        // A page the game opens (Application.OpenURL) shows as its URL, once
        for (; s_ShownURLs < Application.openedURLs.Count; s_ShownURLs++) Console.WriteLine("== opened " + Application.openedURLs[s_ShownURLs] + " ==");
        foreach (Component screen in Screens())
        {
            Console.WriteLine("== " + (screen is BaseScreen b ? b.ScreenEnumValue.ToString() : screen.GetType().Name) + " ==");
            Show(screen.transform, "  ");
        }
        foreach (Transform hub in Hubs())
        {
            Console.WriteLine("== CommunityHub ==");
            Show(hub, "  ");
        }
    }

    /// <summary>The SDK's community hub panel, while it holds a content.</summary>
    private static IEnumerable<Transform> Hubs()
    {
        return Object.FindObjectsOfType<TorsaNix.UserInterface.CommunityHubLayout>().Where(h => h.gameObject.activeInHierarchy && h.GetComponentInChildren<Selectable>() != null).Select(h => h.transform);
    }

    private static void Show(Transform aObject, string aIndent)
    {
        foreach (Transform child in Children(aObject).Where(c => c.gameObject.activeSelf))
        {
            Selectable control = child.GetComponent<Selectable>();
            TMP_Text tmp = child.GetComponent<TMP_Text>();
            Text text = child.GetComponent<Text>();
            string state = control == null ? null : control is TMP_InputField f ? "field " + Path(child) + " = \"" + f.text + "\""
                : control is InputField lf ? "field " + Path(child) + " = \"" + lf.text + "\""
                : control is Dropdown ld ? "dropdown " + Path(child) + " of " + string.Join(", ", ld.options.Select(o => o.text))
                : control is TMP_Dropdown d ? "dropdown " + Path(child) + " = " + Label(control) + " of " + string.Join(", ", d.options.Select(o => o.text))
                : control is Toggle t ? "toggle " + Path(child) + (t.isOn ? " [on]" : " [off]") + Named(control)
                : control is Slider s ? "slider " + Path(child) + " = " + s.value
                : control is Scrollbar b ? "scrollbar " + Path(child) + " = " + b.value
                : "button " + Path(child) + Named(control) + Switch(child);
            if (state != null) Console.WriteLine(aIndent + "[" + state + (control.IsInteractable() ? "" : " (disabled)") + "]");
            else if (tmp != null && tmp.text.Length > 0) Console.WriteLine(aIndent + tmp.text);
            else if (text != null && text.text.Length > 0) Console.WriteLine(aIndent + text.text);
            if (control == null) Show(child, aIndent);
        }
    }

    private static IEnumerable<Transform> Children(Transform aObject)
    {
        for (int i = 0; i < aObject.childCount; i++) yield return aObject.GetChild(i);
    }

    /// <summary>A switch drawn by its animator's "IsActive" (the settings' toggles).</summary>
    private static string Switch(Transform aObject)
    {
        Animator animator = aObject.GetComponent<Animator>();
        return animator == null ? "" : animator.GetBool("IsActive") ? " [on]" : " [off]";
    }

    private static string Named(Component aControl) { string label = Label(aControl); return label == null ? "" : " \"" + label + "\""; }

    private static string Label(Component aControl)
    {
        TMP_Text tmp = aControl.GetComponentInChildren<TMP_Text>();
        return tmp != null && tmp.text.Length > 0 ? tmp.text : aControl.GetComponentInChildren<Text>()?.text;
    }

    private static string Path(Transform aObject)
    {
        string path = aObject.name;
        for (Transform t = aObject.parent; t != null && !IsView(t) && t.GetComponent<TorsaNix.UserInterface.CommunityHubLayout>() == null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
    #endregion

    private static string FindAssets()
    {
        for (string dir = AppContext.BaseDirectory; dir != null; dir = System.IO.Path.GetDirectoryName(dir))
            if (Directory.Exists(System.IO.Path.Combine(dir, "src", "Assets"))) return System.IO.Path.Combine(dir, "src", "Assets");
        return System.IO.Path.Combine("src", "Assets");
    }
}
