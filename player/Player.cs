/*
 * Runs the app's scenes without a device: the constructor prepares the engine and loads the first
 * scene, then Execute turns each console command into a touch, a field edit, a tracking change or
 * a reflected call. Most commands run as an input step inside one Engine.RunFrame; swipe, wait and
 * frames drive their own frames instead. Guard wraps every command, so a bad name or argument
 * prints a message and any other exception is logged, and the loop keeps going. Find, Need and
 * Instance locate objects and components in Engine.SceneObjects, preferring active ones. Show and
 * Describe print the hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;

/// <summary>
/// Does the engine's part for the console: holds the build's scenes, runs frames and turns each
/// typed command into what a phone's user or devices would do. Every command runs in one frame.
/// </summary>
public class Player
{
    /// <summary>
    /// Receives every line the player prints; the engine's Output is set to it too.
    /// </summary>
    readonly Action<string> output;

    public Player(Action<string> output)
    {
        this.output = output;
        // Reset comes before the scenes are added and loaded, so no state from an earlier Player
        // is left in the engine.
        Engine.Reset();
        Engine.Output = output;
        Scenes.AddAll();
        SceneManager.LoadScene(Scenes.First);
        // One frame runs before the constructor returns, so the first command meets a scene that
        // has already had a frame.
        Engine.RunFrame();
    }

    /// <summary>
    /// Runs one command line; false once the user quits. A command's input reaches the scene in its
    /// frame after Start has run for new behaviours and before Update, as in Unity.
    /// </summary>
    public bool Execute(string line)
    {
        // Runs of spaces collapse, so "tap  ARButton" still gives word[1] = "ARButton".
        string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0 || word[0].StartsWith("#")) return true;
        // Everything after the second word, joined by single spaces: "type NameField Ann  Lee"
        // gives rest = "Ann Lee".
        string rest = word.Length > 2 ? string.Join(" ", word.Skip(2)) : "";
        Action input;
        switch (word[0])
        {
            case "quit":
                return false;
            case "show":
                // With no name, every object that has no parent is printed with its subtree,
                // starting at depth 0.
                input = () => Show(word.Length > 1 ? new[] { Find(word[1]) } : Engine.SceneObjects.Where(g => g.transform.parent == null), 0);
                break;
            case "tap":
                // Words are read inside the lambdas, so a missing argument raises
                // IndexOutOfRangeException inside Guard and prints the usage line.
                input = () => Tap(Find(word[1]));
                break;
            case "type":
                input = () => Need<InputField>(word[1]).text = rest;
                break;
            case "toggle":
                input = () =>
                {
                    Toggle toggle = Need<Toggle>(word[1]);
                    toggle.isOn = !toggle.isOn;
                };
                break;
            case "pick":
                input = () => Need<Dropdown>(word[1]).value = int.Parse(word[2]);
                break;
            case "swipe":
                Guard(word[0], () => Swipe(Number(word[1]), Number(word[2]), Number(word[3]), Number(word[4])));
                return true;
            case "wait":
                Guard(word[0], () => Frames((int)Math.Round(Number(word[1]) * Engine.FramesPerSecond)));
                return true;
            case "frames":
                Guard(word[0], () => Frames(int.Parse(word[1])));
                return true;
            case "track":
                // Any word other than "found", including a typo, sets NO_POSE.
                input = () => Need<TrackableBehaviour>(word[1]).SetStatus(word[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NO_POSE);
                break;
            case "cloud":
                // Uses the first CloudRecoBehaviour in the scene. If there is none, First throws
                // InvalidOperationException, which Guard logs rather than printing a usage line.
                input = () => Engine.SceneObjects.Select(g => g.GetComponent<CloudRecoBehaviour>()).First(c => c != null).CloudRecoEnabled = word[1] == "on";
                break;
            case "collide":
                input = () => Find(word[1]).SendMessage("OnCollisionEnter2D", new Collision2D());
                break;
            case "send":
                // The text after the third word goes as the single argument: "send Quiz Show hello
                // world" gives rest "Show hello world", Substring(4) then Trim gives "hello
                // world". With only three words the argument is null.
                input = () => Find(word[1]).SendMessage(word[2], word.Length > 3 ? rest.Substring(word[2].Length).Trim() : null);
                break;
            case "js":
                input = () => UnityEngine.Object.FindObjectOfType<InAppBrowserBridge>().onJSCallback.Invoke(string.Join(" ", word.Skip(1)));
                break;
            case "call":
                input = () => Call(word[1], word.Skip(2).ToArray());
                break;
            default:
                output("Unknown command: " + word[0]);
                return true;
        }
        // All the input commands reach here and run inside one frame; swipe, wait and frames have
        // already returned.
        Engine.RunFrame(() => Guard(word[0], input));
        return true;
    }

    /// <summary>Runs a command; a wrong name or argument is told, any other exception logged.</summary>
    void Guard(string command, Action run)
    {
        try
        {
            run();
        }
        catch (Exception e) when (e is PlayerError || e is IndexOutOfRangeException || e is FormatException)
        {
            // PlayerError carries its own message; an index or parse failure means the arguments
            // were wrong, so only a pointer to the usage is printed.
            output(e is PlayerError ? e.Message : "Usage: see the README for " + command);
        }
        catch (Exception e)
        {
            // Anything else comes from the scene's own code and is logged, not thrown, so the
            // command loop keeps running.
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Marks the failures that are told to the user as plain text rather than logged.
    /// </summary>
    class PlayerError : Exception
    {
        public PlayerError(string message) : base(message) { }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        // Zero or a negative count runs no frame.
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    /// <summary>Finger down at x,y, moved by dx,dy, lifted as it moves (a flick): three frames.</summary>
    static void Swipe(float x, float y, float dx, float dy)
    {
        // Each touch carries the current frame time as its deltaTime.
        float dt = Time.deltaTime;
        Engine.RunFrame(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began, deltaTime = dt });
        // Moved and Ended both report the end point and the same delta, so a script reading
        // deltaPosition on the last touch sees the whole flick.
        Engine.RunFrame(new Touch { position = new Vector2(x + dx, y + dy), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved, deltaTime = dt });
        Engine.RunFrame(new Touch { position = new Vector2(x + dx, y + dy), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Ended, deltaTime = dt });
    }

    /// <summary>
    /// An object of the scene by name, active ones first, or by a path of names such as A/B.
    /// </summary>
    public static GameObject Find(string name)
    {
        // "AboutPopup/Comp1Button" gives ["AboutPopup", "Comp1Button"].
        string[] path = name.Split('/');
        // OrderBy on !activeInHierarchy puts active objects (false) first. The sort is stable, so
        // same-named objects keep their scene order within each group.
        GameObject found = Engine.SceneObjects.Where(g => g.name == path[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        foreach (string part in path.Skip(1))
            found = found?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == part);
        return found ?? throw new PlayerError("No object named " + name);
    }

    static T Need<T>(string name)
    {
        T c = Find(name).GetComponent<T>();
        // A missing object is reported by Find; a missing component gets its own message naming
        // the type.
        return c != null ? c : throw new PlayerError(name + " has no " + typeof(T).Name);
    }

    void Tap(GameObject target)
    {
        // An object with no Button is an error, whether it is active or not.
        Button button = target.GetComponent<Button>() ?? throw new PlayerError(target.name + " has no Button");
        // A hidden or disabled button is told and not clicked, as a real tap would do nothing.
        if (!target.activeInHierarchy)
            output(target.name + " is not active: nothing happens");
        else if (!button.interactable || !button.enabled)
            output(target.name + " is not interactable: nothing happens");
        else
            Engine.Call(button.onClick.Invoke);
    }

    void Show(IEnumerable<GameObject> objects, int depth)
    {
        foreach (GameObject g in objects)
        {
            var parts = g.components.Select(Describe).Where(s => s != null);
            // [on]/[off] is the object's own activeSelf, so a child can show [on] under a parent
            // that is [off].
            output(new string(' ', depth * 2) + g.name + (g.activeSelf ? " [on]" : " [off]") + (g.tag != "Untagged" ? " #" + g.tag : "")
                + (parts.Any() ? ": " + string.Join(", ", parts) : ""));
            // Recurses through direct children, adding two spaces of indent per level.
            Show(g.transform.Cast<Transform>().Select(t => t.gameObject), depth + 1);
        }
    }

    /// <summary>
    /// Returns null for a Transform at identity so Show leaves it out. The case order matters,
    /// since a RectTransform matches the Transform case.
    /// </summary>
    static string Describe(Component c)
    {
        string off = c is Behaviour b && !b.enabled ? " (disabled)" : "";
        switch (c)
        {
            case Transform t:
                // Any w other than 1 counts as rotated, so an identity rotation stored as w = -1
                // would still print.
                string s = (t.localPosition.x != 0 || t.localPosition.y != 0 || t.localPosition.z != 0 ? " pos " + t.localPosition : "")
                    + (t.localRotation.w != 1 ? " rot " + t.localEulerAngles : "")
                    + (t.localScale.x != 1 || t.localScale.y != 1 || t.localScale.z != 1 ? " scale " + t.localScale : "");
                return s.Length == 0 ? null : s.Trim();
            case Text text: return "Text \"" + text.text + "\"" + Tint(text);
            case Image image: return "Image" + Tint(image) + (image.alphaHitTestMinimumThreshold != 0 ? " hit threshold " + image.alphaHitTestMinimumThreshold.ToString(CultureInfo.InvariantCulture) : "");
            case RawImage raw: return "RawImage " + (raw.texture ? raw.texture.name : "no texture");
            case Button button: return "Button" + (button.interactable ? "" : " not interactable");
            case Toggle toggle: return "Toggle " + (toggle.isOn ? "ticked" : "unticked");
            case InputField input: return "InputField \"" + input.text + "\"";
            case Dropdown d: return "Dropdown " + d.value + " of " + d.options.Count + " \"" + (d.captionText ? d.captionText.text : "") + "\"";
            case CanvasGroup group: return "CanvasGroup alpha " + group.alpha.ToString("F2", CultureInfo.InvariantCulture);
            // Renderer and Collider print their own enabled state, because they are not Behaviours
            // and off stays empty for them.
            case Renderer r: return "Renderer" + (r.enabled ? "" : " (disabled)") + " [" + string.Join(", ", r.sharedMaterials.Select(m => m ? m.name + " " + m.color + (m.mainTexture ? " " + m.mainTexture.name : "") : "none")) + "]";
            case Collider col: return "Collider" + (col.enabled ? "" : " (disabled)");
            case Light light: return "Light " + light.intensity.ToString(CultureInfo.InvariantCulture);
            // off is appended only here and in the default case; the other Behaviour cases do not
            // show it.
            case Animator a: return "Animator " + a.current.name + (a.next == null ? "" : ", next " + a.next.Value.name) + off;
            case AudioSource audio: return "AudioSource " + (audio.isPlaying ? "playing" : "stopped");
            case VideoPlayer v: return "VideoPlayer " + (v.isPlaying ? "playing" : "stopped") + " time " + v.time.ToString("F2", CultureInfo.InvariantCulture) + " frame " + v.frame;
            case TrackableBehaviour tb: return "ImageTarget " + tb.CurrentStatus;
            case CloudRecoBehaviour cloud: return "CloudReco " + (cloud.CloudRecoEnabled ? "on" : "off");
            default: return c.GetType().Name + off;
        }
    }

    /// <summary>
    /// White is the default tint, so it is left out.
    /// </summary>
    static string Tint(Graphic g) => g.color.Equals(Color.white) ? "" : " " + g.color;

    /// <summary>
    /// A public member of a project class, or of an engine class: static, or on the scene's first
    /// component of that class. Prints the result when there is one.
    /// </summary>
    void Call(string spec, string[] args)
    {
        // The last dot splits the spec, so "Namespace.Class.Member" gives type "Namespace.Class",
        // which is then matched on FullName.
        int dot = spec.LastIndexOf('.');
        if (dot < 0) throw new PlayerError("Usage: call CLASS.MEMBER [ARG..]");
        string typeName = spec.Substring(0, dot), memberName = spec.Substring(dot + 1);
        // The project's assembly is searched before the engine's, so a project class wins when
        // both share a name.
        Type type = new[] { typeof(HomeScript).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == typeName || t.FullName == typeName) ?? throw new PlayerError("No class named " + typeName);
        // Fields and properties pass the filter whatever the argument count. A method must take
        // exactly as many parameters as there are arguments, which is how overloads are picked.
        MemberInfo member = type.GetMember(memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
            .FirstOrDefault(m => !(m is MethodInfo mi) || mi.GetParameters().Length == args.Length) ?? throw new PlayerError("No public member " + spec + " taking " + args.Length + " argument(s)");
        // For a property, the getter decides whether the property is static.
        bool isStatic = member is FieldInfo f ? f.IsStatic : member is PropertyInfo p ? p.GetGetMethod().IsStatic : ((MethodInfo)member).IsStatic;
        // Instance members are read from the first matching component in the scene, with active
        // objects first.
        object target = isStatic ? null : Instance(type);
        object result = null;
        bool hasResult = true;
        Engine.Call(() =>
        {
            switch (member)
            {
                case FieldInfo field: result = field.GetValue(target); break;
                case PropertyInfo property: result = property.GetValue(target); break;
                case MethodInfo method:
                    object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                    result = method.Invoke(target, values);
                    // A void method prints nothing; fields, properties and methods with a return
                    // value print "spec = value", with "null" for null.
                    hasResult = method.ReturnType != typeof(void);
                    break;
            }
            if (hasResult) output(spec + " = " + (result ?? "null"));
        });
    }

    static object Instance(Type type) =>
        Engine.SceneObjects.OrderBy(g => !g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType)
        ?? throw new PlayerError("No " + type.Name + " in the scene");

    /// <summary>Text to a parameter's type; a delegate is named as CLASS.METHOD; null is null.</summary>
    static object Convert(string text, Type type)
    {
        // "null" becomes null only for reference types; for a value type it falls through to the
        // parsing below.
        if (text == "null" && !type.IsValueType) return null;
        if (typeof(Delegate).IsAssignableFrom(type))
        {
            int dot = text.LastIndexOf('.');
            // Delegates are looked up only in the project's assembly. An instance method is bound
            // to the scene's first component of its class.
            Type owner = typeof(HomeScript).Assembly.GetTypes().First(t => t.Name == text.Substring(0, dot));
            MethodInfo m = owner.GetMethod(text.Substring(dot + 1));
            return m.IsStatic ? Delegate.CreateDelegate(type, m) : Delegate.CreateDelegate(type, Instance(owner), m);
        }
        if (type.IsEnum) return Enum.Parse(type, text);
        // For example, "3" becomes 3 for an int parameter, and "0.5" becomes 0.5f for a float
        // whatever the locale.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
