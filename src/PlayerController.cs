/*
 * Runs the player's per-frame movement and the hooks the game calls on respawn and coin pickup.
 * Each frame, Update either applies an active knockback or reads horizontal input, the ground
 * probe for jumping, and the fire button. InitPlayer and RespawnPlayer reset the player to the
 * LevelManager's current checkpoint, and RespawnPlayer also restores QuestManager's life and
 * revives enemies. Score, UI text and sounds go through the shared manager references.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    public float jumpHeight;

    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;

    public GameObject fireBall;
    public Transform firePoint;

    public float knockback;
    public float knockbackLength;
    public float knockbackCounter;
    public bool knockFromRight;

    public LevelManager levelManager;
    public QuestManager questManager;
    public UIManager uiManager;
    public AudioManager audioManager;

    // Update is called once per frame
    void Update()
    {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        // While the counter is positive, velocity is overwritten each frame and the early return
        // skips movement, jump and fire; a counter of 0.2 with deltaTime 0.1 gives two knockback
        // frames.
        if (knockbackCounter > 0)
        {
            // Pushed away from the enemy: to the left when it hit from the right.
            body.velocity = new Vector2(knockFromRight ? -knockback : knockback, knockback);
            knockbackCounter -= Time.deltaTime;
            return;
        }

        float move = CrossPlatformInputManager.GetAxis("Horizontal");
        // Vertical velocity is kept, so horizontal input doesn't cancel a jump or fall.
        body.velocity = new Vector2(move * moveSpeed, body.velocity.y);
        // A negative x scale faces left.
        if (move != 0)
        {
            // Zero input keeps the last facing.
            transform.localScale = new Vector3(move < 0 ? -1f : 1f, 1f, 1f);
        }

        // A jump needs a collider on a whatIsGround layer within groundCheckRadius, so there is no
        // jumping in mid-air.
        bool grounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
        if (grounded && (Input.GetButtonDown("Jump") || CrossPlatformInputManager.GetButtonDown("Jump")))
        {
            body.velocity = new Vector2(body.velocity.x, jumpHeight);
            audioManager.PlayJumpClip();
        }

        if (Input.GetButtonDown("Fire1") || CrossPlatformInputManager.GetButtonDown("Fire1"))
        {
            Instantiate(fireBall, firePoint.position, firePoint.rotation);
        }
    }

    /// <summary>
    /// Stands the player still at the level's current checkpoint.
    /// </summary>
    public void InitPlayer()
    {
        transform.position = levelManager.currentCheckpoint.transform.position;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        // Ends any knockback, so the next Update reads input again.
        knockbackCounter = 0;
    }

    /// <summary>
    /// The checkpoint restart: full life, and the enemies killed since the checkpoint come back.
    /// </summary>
    public void RespawnPlayer()
    {
        InitPlayer();
        questManager.life = questManager.maxLife;
        uiManager.updateLifeText();
        audioManager.PlayReviveClip();
        foreach (GameObject enemy in questManager.checkpointDeathSnails)
        {
            enemy.GetComponent<EnemyHealthManager>().toggleEnemy(true);
        }
        // Emptying the list stops these enemies from being revived again on a later respawn unless
        // they are added again.
        questManager.checkpointDeathSnails.Clear();
    }

    public void CoinPickup(GameObject coin)
    {
        coin.GetComponent<CoinPickup>().toggleCoin(false);
        // The enum's integer value is the score, so Gold adds 10.
        questManager.addScore((int)coin.GetComponent<CoinPickup>().type);
        audioManager.PlayCoinPickupClip();
    }
}
