using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes and prefabs that the game loads by name, as Unity's build holds them: each is laid
/// out here from what the scripts look up, and the scripts do the rest.
/// </summary>
public static class Scenes
{
    public const string Title = "title";
    public const string WorldMap = "instance_lvl";
    public const string Level = "Untitled";

    public static void Provide()
    {
        SceneManager.Provide(Title, TitleScene.Build);
        SceneManager.Provide(WorldMap, WorldMapScene.Build);
        SceneManager.Provide(Level, LevelScene.Build);
        LevelPrefabs.Provide();
        CollectPrefabs.Provide();
        MovePrefabs.Provide();
        EnemyPrefabs.Provide();
        EndPrefabs.Provide();
    }

    /// <summary>Starts a scene as the player would reach it, with the save as it is now: for tests.</summary>
    public static void Open(string name)
    {
        Provide();
        SceneManager.Load(name);
        Engine.Step();
    }
}
