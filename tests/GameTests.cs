/*
 * Drives the example scene through Program's Build, Frame and Get, and checks movement, hits and
 * the blink after damage, saving and respawn, firing rate, score text and hp clamping. xUnit makes
 * a new instance for each test, so the constructor rebuilds the scene every time. Run repeats one
 * key line for a number of 0.1 s frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class GameTests
{
    PlayerScript script;

    public GameTests()
    {
        Build();
        script = Get<PlayerScript>("Player");
    }

    void Run(string keys, int frames)
    {
        for (int i = 0; i < frames; i++) Frame(keys);
    }

    bool Visible() => Get<SpriteRenderer>("Player").enabled;

    [Fact]
    public void KeysMoveAndFaceThePlayer()
    {
        // Bodies move before Update in each frame, so the first frame's input only moves the
        // player in the second frame, giving 0.5.
        Run("d", 2);
        Assert.Equal(0.5f, script.transform.position.x);
        Assert.Equal(0.5f, script.transform.localScale.x);
        Assert.Equal(1, Get<Animator>("Player").floats["speed"]);
        Run("a", 2);
        Run("", 2);
        Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.x);
        Assert.Equal(-0.5f, script.transform.localScale.x);
        Assert.Equal(0, Get<Animator>("Player").floats["speed"]);
    }

    [Fact]
    public void EnemyBulletHitsThePlayerWhoBlinksForOneSecond()
    {
        // Console output is captured so the HIT! printed by the game can be checked.
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        Run("d", 5);
        Assert.Equal(95, script.hp);
        Assert.Equal(0.95f, Get<Image>("HP").fillAmount);
        Assert.Contains("HIT!", output.ToString());
        Assert.Null(GameObject.Find("EnemyBullet"));
        Assert.False(Visible());
        Run("", 8);
        Assert.False(Visible());
        Run("", 1);
        Assert.True(Visible());
    }

    [Fact]
    public void WaterSendsThePlayerBackToTheSavepoint()
    {
        // At the 0.5 per frame shown by the first test, x is 4.0 after nine frames. That is
        // exactly the 1.0 of the two radii from the savepoint at 5, which does not count as
        // touching, so saving happens at 4.5. In the same way, the water at 7 is first touched at
        // 6.5 on the fourteenth frame.
        Run("d", 14);
        Assert.Equal(new Vector3(4.5f, 0, 0), script.savedPosition);
        Assert.Equal(script.savedPosition, script.transform.position);
    }

    [Fact]
    public void FireShootsOnlyEveryThreeSeconds()
    {
        Run("f", 29);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Run("f", 2);
        Assert.Equal(new Vector2(0, 20), Get<Rigidbody2D>("Bullet(Clone)").velocity);
        Run("f", 28);
        Assert.Single(GameObject.scene.FindAll(g => g.name == "Bullet(Clone)"));
    }

    [Fact]
    public void EnemyBulletDriftsAtOneSpeedAndExpires()
    {
        Host.Frame(0.02f);
        var velocity = Get<Rigidbody2D>("EnemyBullet").velocity;
        Build();
        Run("a", 29);
        Assert.Equal(velocity, Get<Rigidbody2D>("EnemyBullet").velocity);
        Run("a", 2);
        Assert.Null(GameObject.Find("EnemyBullet"));
    }

    [Fact]
    public void ScoreLabelShowsTheScore()
    {
        ScoreScript.scoreValue = 7;
        Run("", 1);
        Assert.Equal("7", Get<Text>("Score").text);
    }

    [Fact]
    public void DamageStopsAtZeroHp()
    {
        // One frame runs first so Start has run before damage is taken.
        Run("", 1);
        script.TakeDamage(150);
        Assert.Equal(0, script.hp);
        Assert.Equal(0, Get<Image>("HP").fillAmount);
    }
}
