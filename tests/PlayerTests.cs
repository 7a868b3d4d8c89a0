/*
 * Checks running, jumping, firing, knockback, coin pickup and enemy damage in a one-level scene
 * from Scene. Each test sets tuning fields and creates ground, prefab holders or a camera before
 * the first Host.Frame. It then feeds input through CrossPlatformInputManager and trigger
 * messages, and asserts on velocities, positions, score and the clip left on the effect player.
 * Prefab holders are made inactive, so the children made under them act as templates.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerTests : Scene
{
    /// <summary>
    /// One level template is enough for these tests.
    /// </summary>
    public PlayerTests() : base(1)
    {
    }

    [Fact]
    public void ControlsRunJumpFireAndKnockback()
    {
        playerController.moveSpeed = 5;
        playerController.jumpHeight = 10;
        playerController.knockback = 3;
        playerController.knockbackLength = 0.15f;
        playerController.groundCheckRadius = 0.3f;
        // Ground is on layer 8, which matches the mask bit. Its collider at y = -1 sits on the
        // ground check that Scene placed at (0, -1), so the player counts as grounded and can
        // jump.
        playerController.whatIsGround = 1 << 8;
        new GameObject("Ground") { layer = 8 }.AddComponent<Collider2D>().transform.position = new Vector3(0, -1, 0);
        GameObject prefabs = new GameObject("Prefabs");
        // The inactive holder keeps the fireball template out of play.
        prefabs.SetActive(false);
        playerController.fireBall = child(prefabs, 0, 0);
        playerController.fireBall.AddComponent<FireBallController>();
        playerController.fireBall.AddComponent<Rigidbody2D>();
        CameraController camera = new GameObject("Camera").AddComponent<CameraController>();
        camera.XOffset = 1;
        // With the player at the origin, the camera is expected to sit at (0 + 1, 0 + 2).
        camera.YOffset = 2;
        Host.Frame(0.1f);

        CrossPlatformInputManager.SetAxis("Horizontal", -1);
        CrossPlatformInputManager.SetButtonDown("Jump");
        CrossPlatformInputManager.SetButtonDown("Fire1");
        Host.Frame(0.1f);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Horizontal input -1 times moveSpeed 5 gives -5, the jump sets y to jumpHeight 10, and
        // the scale flips to -1 to face left.
        Assert.Equal((-5f, 10f, -1f), (body.velocity.x, body.velocity.y, player.transform.localScale.x));
        Assert.Same(audioManager.jumpClip, sound);
        // The fire point was placed at x = 1 under the player. With the player turned to scale -1,
        // the fireball is expected at x = -1.
        Assert.Equal(-1f, Object.FindObjectOfType<FireBallController>().transform.position.x);
        Assert.Equal((1f, 2f), (camera.transform.position.x, camera.transform.position.y));

        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        // The enemy at x = 4 is to the right of the player, so the knockback pushes left at -3
        // even though the input points right.
        touch(thing<Obstacle>("enemy", 4, 0));
        Host.Frame(0.1f);
        Assert.Equal(-3f, body.velocity.x);
        // Two more 0.1 s frames use up the 0.15 s knockback, after which the input gives 1 × 5 =
        // 5.
        Host.Frame(0.1f);
        Host.Frame(0.1f);
        Assert.Equal(5f, body.velocity.x);
    }

    [Fact]
    public void CoinIsPickedUpForItsPoints()
    {
        Host.Frame(0.1f);
        CoinPickup coin = thing<CoinPickup>("coin", 3, 0);
        // Gold is expected to be worth 10 points.
        coin.type = CoinType.Gold;
        touch(coin);
        Assert.False(coin.gameObject.activeSelf || coin.GetComponent<Collider2D>().enabled);
        Assert.Equal("10", score);
        Assert.Same(audioManager.coinPickupClip, sound);
    }

    [Fact]
    public void FireballAndStompKillAnEnemyOnce()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        EnemyHealthManager enemy = thing<EnemyHealthManager>("enemy", 5, 0);
        // Health 2 lets one fireball hit wound the enemy without killing it. The core reference
        // and pointsOnDeath are set so that the kill can be scored.
        enemy.enemyHealth = 2;
        enemy.core = core;
        enemy.pointsOnDeath = 50;
        enemy.deathEffect = child(prefabs, 0, 0);
        enemy.deathEffect.AddComponent<ParticleSystem>();
        FireBallController fireBall = thing<FireBallController>("fireball", 4, 0);
        Rigidbody2D flight = fireBall.gameObject.AddComponent<Rigidbody2D>();
        fireBall.speed = 10;
        fireBall.rotationSpeed = 90;
        fireBall.damageToGive = 1;
        fireBall.impactEffect = child(prefabs, 0, 0);
        fireBall.impactEffect.AddComponent<DestroyObjectOverTime>().lifetime = 1;
        // With the player facing left, the fireball is expected to launch at -speed and
        // -rotationSpeed, that is (-10, -90).
        player.transform.localScale = new Vector3(-1, 1, 1);
        Host.Frame(0.1f);
        Assert.Equal((-10f, -90f), (flight.velocity.x, flight.angularVelocity));

        // Hitting a checkpoint or the player must leave the fireball alive. The Assert.True check
        // relies on the object's conversion to bool.
        fireBall.gameObject.SendMessage("OnTriggerEnter2D", thing<Collider2D>("checkpoint", 4, 0));
        fireBall.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Host.Frame(0.1f);
        Assert.True(fireBall.gameObject);
        // Hitting the enemy destroys the fireball, leaves an impact effect behind and lowers the
        // enemy's health from 2 to 1.
        fireBall.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Host.Frame(0.1f);
        Assert.False(fireBall.gameObject);
        Assert.NotNull(Object.FindObjectOfType<DestroyObjectOverTime>());
        Assert.Equal(1, enemy.enemyHealth);

        // The stomp trigger sits under the player at (0, -1).
        HurtEnemy stomp = child(player, 0, -1).AddComponent<HurtEnemy>();
        stomp.damageToGive = 1;
        stomp.bounceOnenemy = 8;
        // The stomp bounces the player up at bounceOnenemy 8, plays the hurt clip and lowers
        // health from 1 to 0.
        stomp.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Assert.Equal(8f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Same(audioManager.enemyHurtClip, sound);
        Host.Frame(0.1f);
        Host.Frame(0.1f);
        // After two frames the dead enemy is hidden, worth 50 points, recorded for reactivation at
        // respawn and replaced by a death particle.
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal("50", score);
        Assert.Equal(new[] { enemy.gameObject }, questManager.checkpointDeathSnails);
        Assert.NotNull(Object.FindObjectOfType<ParticleSystem>());
    }
}
