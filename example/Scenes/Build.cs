// Helpers for the host's scene builders and boot: objects made as a scene file holds them, then woken together.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Objects made here start inactive, so their inspector fields can be wired first; Activate (which the host
/// calls after each builder and after boot) then wakes them in the order they were made, as a loaded scene does.
/// </summary>
public static class Build
{
    static readonly List<GameObject> made = new List<GameObject>();

    public static GameObject Object(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        made.Add(go);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Object(name, parent).AddComponent<T>();
    }

    /// <summary>Keeps an object made here inactive: Activate skips it (a SetActive(false) before Activate would be undone).</summary>
    public static void Inactive(GameObject go) { made.Remove(go); }

    public static void Activate()
    {
        GameObject[] all = made.ToArray();
        made.Clear();
        foreach (GameObject go in all) if (go != null) go.SetActive(true);
    }

    public static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        button.targetGraphic = button.gameObject.AddComponent<Image>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    public static Text Text(string name, string text, GameObject parent = null)
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Slider Slider(string name, GameObject parent, float min, float max, float value)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        return slider;
    }

    public static AudioClip Clip(string name) { return AudioClip.Create(name, 0, 1, 44100, false); }

    public static Sprite Sprite(string name)
    {
        Sprite sprite = UnityEngine.Sprite.Create(new Texture2D(16, 16), new Rect(0, 0, 16, 16), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }
}
