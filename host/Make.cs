using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Short ways to lay out a scene or a prefab: objects with a parent, a place, a tag, a layer and
/// components. They hold no behaviour.
/// </summary>
public static class Make
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static GameObject Sprite(string name, GameObject parent = null, bool shown = true, float x = 0f, float y = 0f)
    {
        return Obj(name, parent, x, y).Has<SpriteRenderer>(r => r.enabled = shown);
    }

    public static GameObject Tagged(this GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    public static GameObject OnLayer(this GameObject go, int layer)
    {
        go.layer = layer;
        return go;
    }

    public static GameObject Off(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static GameObject Scaled(this GameObject go, float x, float y)
    {
        go.transform.localScale = new Vector3(x, y, 1f);
        return go;
    }

    public static T With<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.GetComponent<T>() ?? go.AddComponent<T>();
        if (set != null) set(c);
        return c;
    }

    public static GameObject Has<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        go.With(set);
        return go;
    }

    public static Button Button(this GameObject go, UnityAction onClick, bool enabled = true)
    {
        Button b = go.With<Button>();
        b.enabled = enabled;
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static BoxCollider2D Box(this GameObject go, float w, float h, bool trigger = false)
    {
        return go.With<BoxCollider2D>(c => { c.size = new Vector2(w, h); c.isTrigger = trigger; });
    }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>An animation clip of that length, looping or not, whose events call these methods at these times.</summary>
    public static AnimationClip Clip(string name, float length, bool loop, params (float time, string method)[] events)
    {
        var clip = new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Default };
        foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.method });
        return clip;
    }

    /// <summary>A legacy Animation whose clip plays on its own when the object starts.</summary>
    public static GameObject Plays(this GameObject go, AnimationClip clip)
    {
        return go.Has<Animation>(a => { a.AddClip(clip, clip.name); a.clip = clip; });
    }
}
