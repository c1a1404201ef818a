using UnityEngine;

/// <summary>
/// The player's hands: touches and keys fed to the engine stand-in frame by frame, as a phone's
/// screen and keyboard would give them.
/// </summary>
public static class Hands
{
    static Touch Finger(int id, Vector2 at, Vector2 delta, TouchPhase phase)
    {
        return new Touch { fingerId = id, position = at, deltaPosition = delta, phase = phase, tapCount = 1, deltaTime = Time.deltaTime };
    }

    static void Frame(params Touch[] touches)
    {
        Input.SetTouches(touches);
        Engine.Step();
    }

    static void Lift()
    {
        Input.SetTouches();
    }

    /// <summary>A finger down and up at a screen point.</summary>
    public static void Tap(Vector2 at)
    {
        Frame(Finger(0, at, Vector2.zero, TouchPhase.Began));
        Frame(Finger(0, at, Vector2.zero, TouchPhase.Ended));
        Lift();
    }

    /// <summary>A finger held still at a screen point for some frames.</summary>
    public static void Hold(Vector2 at, int frames)
    {
        Frame(Finger(0, at, Vector2.zero, TouchPhase.Began));
        for (int i = 0; i < frames; i++) Frame(Finger(0, at, Vector2.zero, TouchPhase.Stationary));
        Frame(Finger(0, at, Vector2.zero, TouchPhase.Ended));
        Lift();
    }

    /// <summary>A finger drawn from one screen point to another over some frames.</summary>
    public static void Swipe(Vector2 from, Vector2 to, int frames)
    {
        Frame(Finger(0, from, Vector2.zero, TouchPhase.Began));
        Vector2 at = from, step = (to - from) / Mathf.Max(1, frames);
        for (int i = 0; i < frames; i++)
        {
            at += step;
            Frame(Finger(0, at, step, TouchPhase.Moved));
        }
        Frame(Finger(0, to, Vector2.zero, TouchPhase.Ended));
        Lift();
    }

    /// <summary>Two fingers moved apart or together around a screen point, from one distance to another.</summary>
    public static void Pinch(Vector2 center, float fromDistance, float toDistance, int frames)
    {
        Vector2 half = new Vector2(fromDistance / 2f, 0f), step = new Vector2((toDistance - fromDistance) / 2f / Mathf.Max(1, frames), 0f);
        Frame(Finger(0, center - half, Vector2.zero, TouchPhase.Began), Finger(1, center + half, Vector2.zero, TouchPhase.Began));
        for (int i = 0; i < frames; i++)
        {
            half += step;
            Frame(Finger(0, center - half, -step, TouchPhase.Moved), Finger(1, center + half, step, TouchPhase.Moved));
        }
        Frame(Finger(0, center - half, Vector2.zero, TouchPhase.Ended), Finger(1, center + half, Vector2.zero, TouchPhase.Ended));
        Lift();
    }

    /// <summary>Two fingers held still at two screen points for some frames.</summary>
    public static void HoldTwo(Vector2 a, Vector2 b, int frames)
    {
        Frame(Finger(0, a, Vector2.zero, TouchPhase.Began), Finger(1, b, Vector2.zero, TouchPhase.Began));
        for (int i = 0; i < frames; i++) Frame(Finger(0, a, Vector2.zero, TouchPhase.Stationary), Finger(1, b, Vector2.zero, TouchPhase.Stationary));
        Frame(Finger(0, a, Vector2.zero, TouchPhase.Ended), Finger(1, b, Vector2.zero, TouchPhase.Ended));
        Lift();
    }

    /// <summary>A key held for some frames, then released.</summary>
    public static void Key(string name, int frames)
    {
        Input.SetKey(name, true);
        for (int i = 0; i < Mathf.Max(1, frames); i++) Engine.Step();
        Input.SetKey(name, false);
        Engine.Step();
    }

    /// <summary>The screen point where the main camera shows a world point.</summary>
    public static Vector2 OnScreen(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }
}
