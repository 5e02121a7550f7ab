using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shorthands for building a scene's objects in code, as the editor would lay them out.
/// </summary>
static class Build
{
    /// <summary>A new object under parent with the given components, switched on or off.</summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>A UI object: it has a RectTransform.</summary>
    public static GameObject Ui(string name, GameObject parent, bool active = true, params Type[] components) =>
        Obj(name, parent, active, components.Prepend(typeof(RectTransform)).ToArray());

    /// <summary>A UI object at a screen position with a size.</summary>
    public static GameObject At(GameObject g, float x, float y, float width, float height)
    {
        g.transform.position = new Vector3(x, y, 0);
        ((RectTransform)g.transform).sizeDelta = new Vector2(width, height);
        return g;
    }

    public static Text Txt(string name, GameObject parent, string text, bool active = true)
    {
        Text t = Ui(name, parent, active, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>A button whose onClick calls each (target, method) pair in turn.</summary>
    public static GameObject Btn(string name, GameObject parent, params (UnityEngine.Object target, string method)[] calls) =>
        Wire(Ui(name, parent, true, typeof(Image), typeof(Button)), calls);

    public static GameObject Wire(GameObject button, params (UnityEngine.Object target, string method)[] calls)
    {
        foreach (var (target, method) in calls)
            button.GetComponent<Button>().onClick.AddPersistentListener(target, method);
        return button;
    }

    public static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();
}
