using UnityEngine;

/// <summary>
/// The prefabs of the movement, water, pipe and power levels (levels 3 and 5-9), loaded by name
/// from the rows of Resources/Parsed_Levels: a pass-through platform and a bumper. Each is laid
/// out from what its scripts look up.
/// </summary>
public static class MovePrefabs
{
    public const int Platform = 12;

    public static void Provide()
    {
        Resources.Provide("plateforme", PassThrough);
        Resources.Provide("bumper", Bumper);
    }

    static GameObject Sprite(string name, GameObject parent = null, bool shown = true, float x = 0f, float y = 0f)
    {
        return Make.Obj(name, parent, x, y).Has<SpriteRenderer>(r => r.enabled = shown);
    }

    /// <summary>
    /// A platform (tag "plateform", layer 12) that a jump passes up through and a swipe down with
    /// the power drops through; its top is at the piece's position. platcollision keeps it as the
    /// player's memo while the player stands on it.
    /// </summary>
    static GameObject PassThrough()
    {
        GameObject plat = Sprite("plateforme").Tagged("plateform").OnLayer(Platform);
        plat.Box(4f, 0.2f).offset = new Vector2(0f, -0.1f);
        plat.With<platcollision>();
        return plat;
    }

    /// <summary>
    /// A bumper: its pad "detectMono" (on the ground layer, so it can be stood on) launches the
    /// player that touches it and plays the bumper's Animation.
    /// </summary>
    static GameObject Bumper()
    {
        GameObject bumper = Sprite("bumper").Has<Animation>();
        GameObject pad = Make.Obj("detectMono", bumper, 0f, 0.15f).OnLayer(LevelPrefabs.Ground);
        pad.Box(0.8f, 0.3f);
        pad.With<bumperAnim>();
        return bumper;
    }
}
