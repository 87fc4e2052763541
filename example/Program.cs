// The editor's part (builds the scene in code) and the player's part (keys from standard input).
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene is a static list, so clearing it first lets Build run again, as the tests do, without
/// keeping objects from an earlier build.
/// </summary>
public static class Program
{
    public static void Build()
    {
        GameObject.scene.Clear();
        new GameObject("HP").AddComponent<Image>().transform.parent = new GameObject("Canvas").transform;
        new GameObject("GameManager").AddComponent<UIManager>();
        var score = new GameObject("Score");
        score.AddComponent<Text>();
        score.AddComponent<ScoreScript>();
        new GameObject("Part") { tag = "Part" }.AddComponent<PartsScript>();
        var player = At<PlayerScript>("Player", 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        var gun = player.AddComponent<ShootScript>();
        gun.firePoint = new GameObject("FirePoint").transform;
        gun.firePoint.parent = player.transform;
        // The prefab is itself a live scene object named Bullet; shots are its copies, named
        // Bullet(Clone), which Main counts.
        gun.bulletPrefab = new GameObject("Bullet");
        gun.bulletPrefab.AddComponent<Rigidbody2D>();
        At<StraightBulletScript>("EnemyBullet", 3).AddComponent<Rigidbody2D>();
        At<Savepoint>("Savepoint", 5);
        At<Water>("Water", 7);
    }

    /// <summary>
    /// Makes an object tagged with its own name and set at x on the horizontal axis. It gets a
    /// Collider2D and then a T, and callers add further components to the returned object.
    /// </summary>
    static GameObject At<T>(string name, float x) where T : Component, new()
    {
        var g = new GameObject(name) { tag = name };
        g.transform.position = new Vector3(x, 0, 0);
        g.AddComponent<Collider2D>();
        g.AddComponent<T>();
        return g;
    }

    public static void Frame(string keys)
    {
        // When both keys are in the line, d wins, so "ad" moves right.
        Input.axes["Horizontal"] = keys.Contains('d') ? 1 : keys.Contains('a') ? -1 : 0;
        Input.buttons = keys.Contains('f') ? new() { "Fire1" } : new();
        // Each input line advances the game by one frame of 0.1 seconds.
        Host.Frame(0.1f);
    }

    /// <summary>
    /// Find gives null for an unknown name, so asking for a missing object throws here instead of
    /// returning null.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static void Main()
    {
        Build();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Frame(line);
            Console.WriteLine($"x {Get<Transform>("Player").position.x:0.##} hp {Get<PlayerScript>("Player").hp} bar {Get<Image>("HP").fillAmount}"
                + $" sprite {Get<SpriteRenderer>("Player").enabled} score {Get<Text>("Score").text} fired {GameObject.scene.FindAll(g => g.name == "Bullet(Clone)").Count}");
        }
    }
}
