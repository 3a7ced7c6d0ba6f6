// The example host: plays Unity's part (the first scene's objects, scene loading, input) and reads one command a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using PathologicalGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Boot makes what the game's first scene holds; Execute runs one command of the host's table.
/// Scene builders are the static methods of Scenes (example/Scenes/*.cs), prefabs the Register* methods
/// of Prefabs (example/Prefabs/*.cs): both are found by reflection, so adding one needs no edit here.
/// </summary>
public static class HostProgram
{
    /// <summary>
    /// DeclaredOnly makes each lookup see a single level of the hierarchy, so Set and Call walk
    /// BaseType themselves. That walk also reaches private members declared on base classes, which
    /// a lookup on the derived type would not return.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// The names are sorted longest first, so when one cartridge name is a prefix of another, the
    /// longer one is tried and removed first.
    /// </summary>
    static readonly string[] Cartridges = Enum.GetNames(typeof(GameManager.GameModeCartridge)).OrderByDescending(n => n.Length).ToArray();

    public static void Main()
    {
        // Nothing can be found or loaded until Boot has run. The loop then ends on end of input,
        // on a quit command, or when Host.QuitRequested is set; that flag is checked before each
        // read.
        Boot();
        string line;
        while (!Host.QuitRequested && (line = Console.In.ReadLine()) != null)
            if (!Execute(line, Console.Out)) break;
    }

    public static void Boot()
    {
        // Once SceneBuilder is set, every later SceneManager.LoadScene goes through BuildScene.
        // Prefab registrars are the parameterless Register* statics, invoked in name order so the
        // order stays the same from run to run.
        Host.ResetWorld();
        Host.SceneBuilder = BuildScene;
        foreach (MethodInfo register in typeof(Prefabs).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                     .Where(m => m.Name.StartsWith("Register") && m.GetParameters().Length == 0).OrderBy(m => m.Name))
            register.Invoke(null, null);

        // Every manager made through Build starts inactive, so the wiring below (audio sources,
        // clips, sprites) is in place before Activate at the end wakes them in this order.
        Build.Add<GameManager>("GameManager");
        Build.Add<SettingsManager>("SettingsManager");
        AudioManager audio = Build.Add<AudioManager>("AudioManager");
        audio.musicSource = Build.Add<AudioSource>("MusicSource", audio.gameObject);
        audio.soundSource = Build.Add<AudioSource>("SoundSource", audio.gameObject);
        audio.ambientSource = Build.Add<AudioSource>("AmbientSource", audio.gameObject);
        // Each public AudioClip field gets an empty clip named after the field, so none of them is
        // left null.
        foreach (FieldInfo f in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(audio, Build.Clip(f.Name));
        Build.Add<Timer>("Timer");
        Build.Add<PlayerManager>("PlayerManager");
        Build.Add<PlayerStatistics>("PlayerStatistics");
        Build.Add<PickupItemManager>("PickupItemManager");
        Build.Add<ModManager>("ModManager");
        Build.Add<EnemyManagerr>("EnemyManagerr");
        Build.Add<PlayerLockedManager>("PlayerLockedManager");
        PlayerWeaponManager weapons = Build.Add<PlayerWeaponManager>("PlayerWeaponManager");
        // As with the clips, each public Sprite field gets a blank 16x16 sprite carrying the
        // field's name.
        foreach (FieldInfo f in typeof(PlayerWeaponManager).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            f.SetValue(weapons, Build.Sprite(f.Name));
        Build.Add<SpeechBubbleManager>("SpeechBubbleManager");
        Build.Add<EventSystem>("EventSystem");
        Build.Add<SpawnPool>("PathLogical").poolName = "PathLogical";
        // Only root objects are marked, because children survive a load with their root; here only
        // the three audio sources have a parent.
        foreach (GameObject go in Host.SceneObjects)
            if (go.transform.parent == null) UnityEngine.Object.DontDestroyOnLoad(go);
        Build.Activate();
    }

    /// <summary>The scene name less its cartridge prefix: "MSSceneMainMenu" gives "SceneMainMenu".</summary>
    public static string SceneKind(string scene)
    {
        // A scene that matches no cartridge followed by "Scene" is returned unchanged.
        foreach (string c in Cartridges)
            if (scene.StartsWith(c, StringComparison.Ordinal) && scene.Substring(c.Length).StartsWith("Scene", StringComparison.Ordinal))
                return scene.Substring(c.Length);
        return scene;
    }

    static void BuildScene(string scene)
    {
        string kind = SceneKind(scene);
        // Every "SceneLevel..." name maps to the single SceneLevel builder. If that builder takes
        // a string, it receives the full scene name, for example "MSSceneLevel1".
        if (kind.StartsWith("SceneLevel", StringComparison.Ordinal)) kind = "SceneLevel";
        // The builder is the first static of Scenes named after the kind that takes either nothing
        // or one string. If there is none, the scene is left empty, but Activate still runs.
        MethodInfo builder = typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == kind && (m.GetParameters().Length == 0
                || (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string))));
        // Invoke wraps a builder's exception, so the inner one is logged instead. Activate below
        // still wakes whatever was made before the throw.
        try
        {
            if (builder != null) builder.Invoke(null, builder.GetParameters().Length == 1 ? new object[] { scene } : null);
        }
        catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException ?? e); }
        Build.Activate();
    }

    /// <summary>Runs one command line; false on quit.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        // Splitting with null separators splits on any whitespace, and empty entries are dropped.
        // A null line counts as blank, and blank lines and lines starting with '#' are skipped.
        string[] a = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        // Every failure is printed as one "error:" line and the loop goes on; only quit returns
        // false.
        try
        {
            switch (a[0])
            {
                case "quit": return false;
                // Need's count includes the command word, so "load X" needs 2.
                case "load": Need(a, 2); SceneManager.LoadScene(a[1]); break;
                case "press": Need(a, 2); Host.Press(Key(a[1])); break;
                case "hold": Need(a, 2); Host.Hold(Key(a[1])); break;
                case "release": Need(a, 2); Host.Release(Key(a[1])); break;
                // Numbers are parsed with the invariant culture, so "0.5" reads the same under any
                // locale.
                case "stick": Need(a, 3); Host.Stick = new Vector2(F(a[1]), F(a[2])); break;
                case "mouse": Need(a, 3); Host.MouseWorld = new Vector3(F(a[1]), F(a[2]), 0f); break;
                case "run": Need(a, 2); Host.Run(F(a[1])); break;
                case "click": Need(a, 2); Click(Find(a[1])); break;
                case "hover": Need(a, 2); Hover(Find(a[1])); break;
                case "slide": Need(a, 3); Need(Find(a[1]).GetComponent<Slider>(), "Slider").value = F(a[2]); break;
                // The value is rejoined with single spaces, so it may contain spaces, but runs of
                // spaces collapse to one.
                case "set": Need(a, 4); Set(Find(a[1]), a[2], string.Join(" ", a.Skip(3))); break;
                case "call": Need(a, 3); Call(Find(a[1]), a[2], a.Skip(3).ToArray(), output); break;
                case "destroy": Need(a, 2); UnityEngine.Object.Destroy(Find(a[1])); break;
                case "room": Need(a, 5); Room(a[1], a[2], int.Parse(a[3], Inv), int.Parse(a[4], Inv), output); break;
                case "show": Show(output); break;
                case "inspect": Need(a, 2); Inspect(Find(a[1]), output); break;
                default: output.WriteLine("error: unknown command " + a[0]); break;
            }
        }
        catch (TargetInvocationException e) { output.WriteLine("error: " + (e.InnerException ?? e).Message); }
        catch (Exception e) { output.WriteLine("error: " + e.Message); }
        return true;
    }

    static void Need(string[] a, int count)
    {
        // Example: "stick 1" has a.Length 2, which is less than 3, giving "stick needs 2
        // argument(s)".
        if (a.Length < count) throw new ArgumentException(a[0] + " needs " + (count - 1) + " argument(s)");
    }

    static T Need<T>(T component, string what) where T : Component
    {
        // Because of the Component constraint, Unity's == is used here, so a destroyed component
        // also counts as missing.
        if (component == null) throw new ArgumentException("no " + what + " there");
        return component;
    }

    static float F(string s) { return float.Parse(s, NumberStyles.Float, Inv); }

    /// <summary>
    /// Key names are case-insensitive, so "space" parses as KeyCode.Space.
    /// </summary>
    static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

    /// <summary>A scene object by name: an active one first, then an inactive one, then the object of the game
    /// class of that name's static Instance (MultiplayerConnector makes itself when asked).</summary>
    public static GameObject Find(string name)
    {
        // An active match beats an inactive one; among equal matches, the first in
        // Host.SceneObjects order wins. The fallback looks up a type of that exact name in the
        // game's assembly and reads its static Instance, skipped if that Instance is null or
        // destroyed.
        GameObject[] all = Host.SceneObjects.Where(go => go.name == name).ToArray();
        GameObject found = all.FirstOrDefault(go => go.activeInHierarchy) ?? all.FirstOrDefault();
        if (found == null && typeof(GameManager).Assembly.GetType(name)?.GetProperty("Instance")?.GetValue(null) is Component c && c != null) found = c.gameObject;
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    // A pointer click: Unity's Button does nothing when it is inactive or not interactable.
    static void Click(GameObject go)
    {
        Button button = Need(go.GetComponent<Button>(), "Button");
        // With an EventSystem, OnPointerClick applies the checks itself; the else branch repeats
        // them when no pointer data can be built.
        if (EventSystem.current != null) button.OnPointerClick(new PointerEventData(EventSystem.current));
        else if (button.IsActive() && button.IsInteractable()) button.onClick.Invoke();
    }

    // Pointer enter: the element's BtnHover (nothing on an inactive object, as in Unity).
    static void Hover(GameObject go)
    {
        // Only the first MonoBehaviour with a public parameterless BtnHover is used. If it is
        // inactive or disabled the command does nothing, and later components are not tried.
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo hover = mb.GetType().GetMethod("BtnHover", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            if (hover == null) continue;
            if (mb.isActiveAndEnabled) hover.Invoke(mb, null);
            return;
        }
        throw new ArgumentException("no BtnHover on " + go.name);
    }

    // "Component.member": the component (or the GameObject itself) and the member's name.
    static object Target(GameObject go, string path, out string member)
    {
        // The last dot is used, so a type may be a full name: "UnityEngine.UI.Text.text" gives
        // type "UnityEngine.UI.Text" and member "text". A missing or leading dot is rejected.
        int dot = path.LastIndexOf('.');
        if (dot <= 0) throw new ArgumentException("expected <Component>.<member>, not " + path);
        string type = path.Substring(0, dot);
        member = path.Substring(dot + 1);
        if (type == "GameObject") return go;
        // Base type names match too, so "Selectable.interactable" finds a Button. The first
        // matching component wins.
        foreach (Component c in go.GetComponents<Component>())
            for (Type t = c.GetType(); t != null; t = t.BaseType)
                if (t.Name == type || t.FullName == type) return c;
        throw new ArgumentException("no " + type + " on " + go.name);
    }

    static void Set(GameObject go, string path, string value)
    {
        object target = Target(go, path, out string member);
        // "GameObject.active" is the one pseudo-member; it maps to SetActive.
        if (target is GameObject && member == "active") { go.SetActive((bool)Parse(value, typeof(bool))); return; }
        // At each level, from the runtime type up through its bases, a field is tried before a
        // property. A read-only property is passed over and the search goes on upward.
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(member, Members);
            if (f != null) { f.SetValue(target, Parse(value, f.FieldType)); return; }
            PropertyInfo p = t.GetProperty(member, Members);
            if (p != null && p.CanWrite) { p.SetValue(target, Parse(value, p.PropertyType)); return; }
        }
        throw new ArgumentException("no member " + member + " to set");
    }

    static void Call(GameObject go, string path, string[] args, TextWriter output)
    {
        object target = Target(go, path, out string name);
        // The first method that fits is called, most-derived type first. Arguments that fail to
        // parse move on to the next overload, and missing trailing arguments take their defaults.
        // Example: "call X C.M 3" against M(int a, bool b = false) calls M(3, false).
        for (Type t = target.GetType(); t != null; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(Members).Where(m => m.Name == name && !m.IsGenericMethodDefinition))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (args.Length > ps.Length || ps.Skip(args.Length).Any(p => !p.IsOptional)) continue;
                object[] values = new object[ps.Length];
                try { for (int i = 0; i < ps.Length; i++) values[i] = i < args.Length ? Parse(args[i], ps[i].ParameterType) : ps[i].DefaultValue; }
                catch (Exception) { continue; }
                object result = m.Invoke(target, values);
                // An IEnumerator returned to a MonoBehaviour target is started as a coroutine and
                // not printed; any other non-void result is printed through Format.
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
                else if (m.ReturnType != typeof(void)) output.WriteLine(Format(result));
                return;
            }
        throw new ArgumentException("no method " + name + " taking " + args.Length + " argument(s)");
    }

    /// <summary>Text to a value of the type: numbers, bool, string, enum, Vector2/3 "x,y[,z]", objects by name,
    /// an InputDevice ("null", else the host's pad).</summary>
    public static object Parse(string s, Type type)
    {
        if (type == typeof(string)) return s;
        // "1" is true and "0" is false; anything else goes to bool.Parse, which accepts "true" and
        // "false" in any case.
        if (type == typeof(bool)) return s == "1" || (s != "0" && bool.Parse(s));
        if (type.IsEnum) return Enum.Parse(type, s, true);
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // "1,2" read as a Vector3 gives z = 0. Extra values are ignored, and too few values
            // throw, which is reported as an error.
            float[] v = s.Split(',').Select(F).ToArray();
            if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
            return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
        }
        if (type == typeof(GameObject)) return s == "null" ? null : Find(s);
        // If the named object lacks the component, GetComponent yields null, which is passed on as
        // the value.
        if (typeof(Component).IsAssignableFrom(type)) return s == "null" ? null : Find(s).GetComponent(type);
        // Any text other than "null" gives the active device.
        if (type == typeof(InControl.InputDevice)) return s == "null" ? null : InControl.InputManager.ActiveDevice;
        // Other types, such as int or float, go through Convert.ChangeType with the invariant
        // culture.
        return Convert.ChangeType(s, type, Inv);
    }

    static void Room(string name, string map, int players, int max, TextWriter output)
    {
        // What ServerOptions.CreateRoom stores: a queue of that one map (map "-": an empty queue), at index 0, and the lobby's "C0"/"C1".
        GameMode mode = map.Contains("BeatYourScore") ? GameMode.BeatYourScore : GameMode.Adventure;
        if (map == "-") map = "";
        List<MapQueueEntry> queue = new List<MapQueueEntry>();
        if (map != "") queue.Add(new MapQueueEntry { Name = map, Mode = mode });
        Hashtable props = new Hashtable();
        props[MapQueue.QueueKey] = MapQueue.ListToString(queue);
        props[MapQueue.IndexKey] = 0;
        props["C0"] = map;
        props["C1"] = (int)mode;
        if (PhotonServer.OpenRoom(name, props, players, max, new[] { "C0", "C1" }) == null)
            output.WriteLine("error: room " + name + " exists");
    }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        output.WriteLine("selected: " + (selected != null ? selected.name : "none"));
        foreach (GameObject go in Host.SceneObjects.Where(go => go.activeInHierarchy))
            foreach (Text text in go.GetComponents<Text>().Where(t => t.enabled))
                output.WriteLine(go.name + ": " + text.text.Replace("\n", "\\n"));
        output.WriteLine("sounds: " + (Host.Sounds.Count > 0 ? string.Join(", ", Host.Sounds) : "none"));
        // Clearing after printing means each show lists only the sounds played since the previous
        // show.
        Host.Sounds.Clear();
    }

    /// <summary>
    /// Members declared on these base types, such as name and transform, are left out of inspect
    /// output.
    /// </summary>
    static readonly HashSet<Type> Core = new HashSet<Type> { typeof(UnityEngine.Object), typeof(Component), typeof(MonoBehaviour) };

    static void Inspect(GameObject go, TextWriter output)
    {
        output.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + ", tag " + go.tag);
        foreach (Component c in go.GetComponents<Component>())
        {
            output.WriteLine("  " + c.GetType().Name);
            BindingFlags pub = BindingFlags.Instance | BindingFlags.Public;
            foreach (MemberInfo m in c.GetType().GetFields(pub).Cast<MemberInfo>().Concat(c.GetType().GetProperties(pub)))
            {
                if (Core.Contains(m.DeclaringType)) continue;
                PropertyInfo p = m as PropertyInfo;
                // Write-only properties and indexers are skipped because they have no plain value
                // to read.
                if (p != null && (!p.CanRead || p.GetIndexParameters().Length > 0)) continue;
                string value;
                // A getter that throws is skipped, so one bad member does not end the listing.
                try { value = Format(p != null ? p.GetValue(c) : ((FieldInfo)m).GetValue(c)); }
                catch (Exception) { continue; }
                output.WriteLine("    " + m.Name + " = " + value);
            }
        }
    }

    public static string Format(object v)
    {
        // Unity objects are checked first, so a destroyed one (== null in Unity) prints "null" and
        // a live one prints its name.
        if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
        if (v == null) return "null";
        if (v is string s) return s;
        // Enums are excluded here and fall through to ToString, which prints their name.
        if (v is IFormattable f && !(v is Enum)) return f.ToString(null, Inv);
        // Strings are handled above, because a string is itself IEnumerable. Only the first 20
        // items are listed.
        if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Take(20).Select(Format)) + "]";
        Type t = v.GetType();   // a struct without its own ToString (a weapon slot, say): its public fields
        // Each field value is formatted with Format again, so nested structs and objects print the
        // same way.
        if (t.IsValueType && !t.IsPrimitive && t.GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(ValueType))
            return "{" + string.Join(", ", t.GetFields().Select(x => x.Name + " " + Format(x.GetValue(v)))) + "}";
        return v.ToString();
    }
}
