using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start joins it: scenes from its builders, keys held for whole frames.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Scenes.Register();
        PlayerPrefs.path = Path.GetTempFileName();
        AudioSource.played.Clear();
        Application.quitRequested = false;
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
        Input.held.Clear();
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;

    protected static int Heard(string clip) => AudioSource.played.FindAll(c => c.name == clip).Count;

    /// <summary>
    /// Places a clone of the factory's enemy, or of the power cell it drops, as if it had walked there.
    /// </summary>
    protected static T Spawn<T>(Vector3 position) where T : Component
    {
        GameObject enemy = Find<EnemyFactory>()._prefabs[0];
        GameObject prefab = typeof(T) == typeof(PowerCell) ? enemy.GetComponent<Enemy>()._spawnWhenDie : enemy;
        return Object.Instantiate(prefab, position, Quaternion.identity).GetComponent<T>();
    }
}
