using UnityEngine;
using static Make;

/// <summary>
/// The prefabs of the collecting levels (levels 4 and 11-14), loaded by name from the rows of
/// Resources/Parsed_Levels: a hammer, the bar of ten bulbs, the gear and the drawbridge that it
/// lowers, and a secret block. Each is laid out from what its scripts look up.
/// </summary>
public static class CollectPrefabs
{
    /// <summary>The layer of the secret blocks, that the player's capteur_secret looks for.</summary>
    public const int Secret = 9;

    public static void Provide()
    {
        Resources.Provide("maillet", Hammer);
        Resources.Provide("barre_4", () => LevelPrefabs.BulbBar("barre_4", 10));
        Resources.Provide("engrenages", Gear);
        Resources.Provide("pont_levis", Drawbridge);
        Resources.Provide("secret_block", SecretBlock);
    }

    /// <summary>A hammer (tag "maillet", that item_map removes once taken).</summary>
    static GameObject Hammer()
    {
        GameObject hammer = Sprite("maillet").Tagged("maillet");
        hammer.With<CircleCollider2D>(c => { c.radius = 0.15f; c.isTrigger = true; });
        hammer.With<maillet_script>();
        return hammer;
    }

    /// <summary>
    /// The gear (tag "engrenage") that the player touches: engre_move walks the player to it and
    /// sets it turning; its pont_levi, with gestion, lowers the bridges.
    /// </summary>
    static GameObject Gear()
    {
        GameObject gear = Sprite("engrenages").Tagged("engrenage");
        gear.Box(0.6f, 0.6f, true);
        gear.With<engre_move>();
        gear.With<pont_levi>(p => p.gestion = true);
        return gear;
    }

    /// <summary>
    /// A drawbridge (tag "levis"), a floor 2 long on the ground layer whose hinge is the piece's
    /// position and that lies toward -x: raised at -90 degrees it stands up as a wall.
    /// </summary>
    static GameObject Drawbridge()
    {
        GameObject bridge = Sprite("pont_levis").Tagged("levis").OnLayer(LevelPrefabs.Ground);
        bridge.Box(2f, 0.4f).offset = new Vector2(-1f, -0.2f);
        bridge.With<levis>();
        return bridge;
    }

    /// <summary>A secret block (tag "secret"), a tile 1.5 wide that the player passes through.</summary>
    static GameObject SecretBlock()
    {
        GameObject block = Sprite("secret_block").Tagged("secret").OnLayer(Secret);
        block.Box(1.5f, 1.5f, true);
        block.With<secret_block>();
        return block;
    }
}
