/*
 * Tests scripts that need no level scene: menu scene switching, the guide slide viewer, effects
 * that destroy themselves, sound playback and patrol turning. Each test builds its own objects,
 * wires their fields by hand and advances time with Host.Frame where the behaviour runs per frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    public ScriptTests()
    {
        // Reset gives each test an empty host, since ScriptTests does not derive from Scene.
        Host.Reset();
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesOrQuit()
    {
        GameSceneManager menu = new GameObject("Menu").AddComponent<GameSceneManager>();
        // Each menu button is expected to make its named scene the active one.
        foreach ((Action button, string scene) in new (Action, string)[] { (menu.MulaiMain, "mainlevel"), (menu.MenuUtama, "MainMenu"), (menu.Tentang, "Tentang"), (menu.HowToPlay, "HowToPlay"), (menu.NilaiTertinggi, "HighScore") })
        {
            button();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        foreach (Action back in new Action[] { menu.Kembali, menu.Quitno, menu.OK })
        {
            // Moving away first makes the check that each back button returns to build index 0
            // meaningful.
            menu.MulaiMain();
            back();
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        }
        int quits = 0;
        // Quityes and Quit are each expected to raise Application.quitting once, giving a count of
        // 2.
        Application.quitting += () => quits++;
        menu.Quityes();
        menu.Quit();
        Assert.Equal(2, quits);
    }

    [Fact]
    public void GuideStepsThroughItsSlides()
    {
        InitGuideManager guide = new GameObject("Guide").AddComponent<InitGuideManager>();
        // Three slides. Only the first and last have content set, because only those are checked.
        guide.slideNumberMAX = 3;
        guide.GuideDialog = new GameObject("Dialog");
        guide.GuideDialog.SetActive(false);
        Image image = (guide.GuideDialogImage = new GameObject("Image")).AddComponent<Image>();
        Text detail = (guide.GuideDialogDesc = new GameObject("Detail")).AddComponent<Text>();
        GameObject next = guide.GuideDialogNext = new GameObject("Next"), prev = guide.GuideDialogPrev = new GameObject("Prev");
        guide.image1 = new Sprite();
        guide.image3 = new Sprite();
        guide.detail1 = "one";
        guide.detail3 = "three";

        Host.Frame(0.1f);
        // The first frame opens the dialog on slide one, with next shown and prev hidden.
        Assert.True(guide.GuideDialog.activeSelf && next.activeSelf && !prev.activeSelf);
        Assert.Equal(("one", guide.image1), (detail.text, image.sprite));
        guide.next();
        guide.next();
        // From slide one, three next calls must end on slide three, the maximum, with next hidden
        // and prev shown.
        guide.next();
        Assert.True(prev.activeSelf && !next.activeSelf);
        Assert.Equal(("three", guide.image3), (detail.text, image.sprite));
        guide.prev();
        guide.prev();
        // Three prev calls come back to slide one and swap the buttons back.
        guide.prev();
        Assert.True(next.activeSelf && !prev.activeSelf);
        Assert.Equal("one", detail.text);
        guide.hideGuide();
        Assert.False(guide.GuideDialog.activeSelf);
    }

    [Fact]
    public void EffectsGoWhenFinishedInvisibleOrOutOfTime()
    {
        ParticleSystem stopping = new GameObject("Stopping").AddComponent<ParticleSystem>();
        ParticleSystem hiding = new GameObject("Hiding").AddComponent<ParticleSystem>();
        foreach (ParticleSystem system in new[] { stopping, hiding })
        {
            system.Play();
            system.gameObject.AddComponent<DestroyFinishedParticle>();
        }
        GameObject timed = new GameObject("Timed");
        // A lifetime of 0.15 s outlasts the first 0.1 s frame but not the second.
        timed.AddComponent<DestroyObjectOverTime>().lifetime = 0.15f;

        Host.Frame(0.1f);
        Assert.True(stopping.gameObject && hiding.gameObject && timed);
        stopping.Stop();
        hiding.gameObject.SendMessage("OnBecameInvisible");
        Host.Frame(0.1f);
        // After the second frame the timed object has run out, and the stopped and invisible
        // particle objects are gone.
        Assert.False(stopping.gameObject || hiding.gameObject || timed);
    }

    [Fact]
    public void SoundEffectsPlayOnlyWhenSetAndEnabled()
    {
        AudioManager audio = new GameObject("Audio").AddComponent<AudioManager>();
        audio.effectPlayer = audio.gameObject.AddComponent<AudioSource>();
        // With no clip set, playing must do nothing harmful. With effects disabled, the clip must
        // not play.
        audio.PlayJumpClip();
        audio.jumpClip = new AudioClip();
        audio.audioFxEnabled = false;
        audio.PlayJumpClip();
        Assert.False(audio.effectPlayer.isPlaying);

        audio.audioFxEnabled = true;
        audio.reviveClip = new AudioClip();
        audio.coinPickupClip = new AudioClip();
        audio.enemyHurtClip = new AudioClip();
        // Each play method puts its own clip on the shared effect player, and the last one leaves
        // it playing.
        foreach ((Action play, AudioClip clip) in new (Action, AudioClip)[] { (audio.PlayJumpClip, audio.jumpClip), (audio.PlayReviveClip, audio.reviveClip), (audio.PlayCoinPickupClip, audio.coinPickupClip), (audio.PlayEnemyHurtClip, audio.enemyHurtClip) })
        {
            play();
            Assert.Same(clip, audio.effectPlayer.clip);
        }
        Assert.True(audio.effectPlayer.isPlaying);
    }

    [Fact]
    public void PatrolTurnsAtAWallOrALedge()
    {
        EnemyPatrol enemy = new GameObject("Enemy").AddComponent<EnemyPatrol>();
        Rigidbody2D body = enemy.gameObject.AddComponent<Rigidbody2D>();
        enemy.moveSpeed = 2;
        enemy.moveRight = true;
        enemy.wallCheckRadius = 0.2f;
        enemy.whatIsWall = 1 << 9;
        enemy.whatIsGround = 1 << 8;
        // The checks are placed at x = -0.5 before the scale flips to -1, so they are expected to
        // sit at x = 0.5. There the edge check finds the ground and the enemy moves right at
        // moveSpeed 2.
        enemy.wallCheck = Scene.child(enemy.gameObject, -0.5f, 0).transform;
        enemy.edgeCheck = Scene.child(enemy.gameObject, -0.5f, -1).transform;
        enemy.transform.localScale = new Vector3(-1, 1, 1);
        new GameObject("Ground") { layer = 8 }.AddComponent<Collider2D>().transform.position = new Vector3(0.5f, -1, 0);
        Host.Frame(0.1f);
        Assert.Equal(2f, body.velocity.x);

        // A wall within the wall check's reach turns the enemy. Its velocity becomes -2 and its
        // scale flips to 1.
        new GameObject("Wall") { layer = 9 }.AddComponent<Collider2D>().transform.position = new Vector3(0.5f, 0, 0);
        Host.Frame(0.1f);
        Assert.Equal((-2f, 1f), (body.velocity.x, enemy.transform.localScale.x));
        // With scale 1 the edge check is back at x = -0.5, away from the ground at x = 0.5, so the
        // ledge turns the enemy right again at 2.
        Host.Frame(0.1f);
        Assert.Equal(2f, body.velocity.x);
    }
}
