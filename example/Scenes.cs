/*
 * Fills SceneManager.builders so that Engine.Load can make each of the four scenes from code: the
 * menu, the game, the game-over screen and the credits. Each builder creates its objects straight
 * into the scene through Add. The game's enemy, power cell, shock wave and explosion are instead
 * made as prefabs that stay out of the scene, and they are linked into the objects that clone
 * them. Register must run before the first Engine.Load, or the load finds no builder and leaves
 * the scene empty.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as its scene file would, with the values an inspector would set; the art is
/// blank: silent clips, bare fills and particle systems.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys are build indices; an index with no entry loads as an empty scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders[0] = Menu;
        SceneManager.builders[1] = Game;
        SceneManager.builders[2] = GameOver;
        SceneManager.builders[3] = Credits;
    }

    /// <summary>
    /// Creates a scene object with its Transform and one component of type T, placed at position,
    /// which defaults to the origin.
    /// </summary>
    static T Add<T>(string name, Vector3 position = default) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Gives the component's object a box collider of the given size and hands the component back,
    /// so the call can wrap an Add.
    /// </summary>
    static T Box<T>(T component, float x, float y, float z) where T : Component
    {
        component.gameObject.AddComponent<Collider>().size = new Vector3(x, y, z);
        return component;
    }

    static void Music()
    {
        // Menu and game get the same two clips, of 3 s and 4 s.
        Add<AudioSource>("Music").gameObject.AddComponent<AudioPlayer>().clips = new[] { new AudioClip("music1", 3), new AudioClip("music2", 4) };
    }

    static void Button(string name, int target)
    {
        Add<My_SceneManager>(name)._target = target;
    }

    static void Menu()
    {
        Music();
        Add<Slide>("Background");
        Button("Play", 1);
        Button("Credits", 3);
        // No builder is registered for 6; the menu test expects clicking Quit to request quitting
        // instead.
        Button("Quit", 6);
    }

    static void Game()
    {
        // Passing true keeps these templates out of the scene, so they neither update nor collide
        // until they are cloned.
        var shockWave = Box(new GameObject("ShockWave", true).AddComponent<ShockWave>(), 0.2f, 0.2f, 0.2f);
        var powerCell = Box(new GameObject("PowerCell", true).AddComponent<PowerCell>(), 0.5f, 0.5f, 0.5f);
        var enemy = Box(new GameObject("Enemy", true).AddComponent<Enemy>(), 1, 2, 1);
        enemy.gameObject.AddComponent<NavMeshAgent>().speed = 2;
        enemy.prefabExplosion = new GameObject("Explosion", true).AddComponent<ParticleSystem>();
        // Enemies cloned from this one keep this same power-cell template as their drop.
        enemy._spawnWhenDie = powerCell.gameObject;
        enemy.clipExplosion = new AudioClip("explosion", 1);

        Music();
        // A 60 by 60 slab tagged Floor; Box works on its Transform because the floor carries no
        // script.
        Box(new GameObject("Floor") { tag = "Floor" }.transform, 60, 0.1f, 60);
        Box(Add<Fire>("Fire"), 2, 2, 2).clipTakeDmg = new AudioClip("fire hurt", 1);
        Box(Add<PowerPlant>("PowerPlant", new Vector3(8, 0, 0)), 2, 2, 2);
        var player = Box(Add<Player>("Player", new Vector3(0, 0, 6)), 1, 2, 1);
        player._speed = 10;
        player.gameObject.AddComponent<Rigidbody>();
        var weapon = Box(Add<Weapon>("Sword"), 0.4f, 1, 1.2f);
        weapon.transform.parent = player.transform;
        // A unit up and past the player's 1-deep box on the +z side; the offset is not rotated, so
        // it stays there whichever way the player faces.
        weapon.transform.localPosition = new Vector3(0, 1, 1.5f);
        weapon._prefab = shockWave.gameObject;
        weapon.clipSword = new AudioClip("sword", 0.3f);
        // The player and its sword share one Animator, which SwordSwing reads every frame.
        weapon.gameObject.AddComponent<SwordSwing>().animator = player.gameObject.AddComponent<Animator>();
        Add<Camera>("Camera", new Vector3(0, 10, -10));
        var factory = Add<EnemyFactory>("EnemyFactory", new Vector3(0, 0, 20));
        factory._time_between_spwn = 4;
        factory._prefabs = new[] { enemy.gameObject };
        var hud = Add<PlayerBatteryHp>("HUD");
        hud.ImgHealthBar = Add<Image>("HealthBar");
        hud.ImgBatteryCharge = Add<Image>("BatteryBar");
        var score = Add<Text>("Score");
        score.gameObject.AddComponent<Score>().Txt = score;
    }

    static void GameOver()
    {
        var text = Add<Text>("HighScore");
        text.gameObject.AddComponent<HighScore>().Txt = text;
        Button("Menu", 0);
    }

    static void Credits()
    {
        Add<Text>("Credits").gameObject.AddComponent<SlideCredits>();
        Button("Menu", 0);
    }
}

/// <summary>
/// Placeholder for the attack animations: keeps the sword raised in front of the player, and lowers
/// it onto the floor while the player's Animator is in AttaqueSpe.
/// </summary>
public class SwordSwing : MonoBehaviour
{
    public Animator animator;

    void Update()
    {
        // Any state but AttaqueSpe, including none at all, keeps the sword at height 1.
        transform.localPosition = new Vector3(0, animator.state == "AttaqueSpe" ? 0.3f : 1, 1.5f);
    }
}
