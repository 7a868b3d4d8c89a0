/*
 * Moves a fireball. At start it takes the player's facing, flipping speed and spin when the
 * player's x scale is negative, then each frame it holds that speed and spin. It damages any enemy
 * it touches, and on touching anything but a checkpoint or the player it spawns impactEffect and
 * destroys itself.
 */
using UnityEngine;

public class FireBallController : MonoBehaviour
{

    public float speed;
    public PlayerController player;

    public GameObject enemyDeathEffect;
    public GameObject impactEffect;

    public int pointsForKill;

    public float rotationSpeed;

    public int damageToGive;

    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<PlayerController>();

        if (player.transform.localScale.x < 0f)
        {
            rotationSpeed = -rotationSpeed;
            speed = -speed;
        }
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(speed, GetComponent<Rigidbody2D>().velocity.y);
        GetComponent<Rigidbody2D>().angularVelocity = rotationSpeed;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="enemy")
        {
            other.GetComponent<EnemyHealthManager>().giveDamage(damageToGive);
        }

        // An enemy hit also reaches this branch, so the fireball is used up after damaging one
        // enemy.
        if (other.tag != "checkpoint" && other.tag!="player")
        {
            Instantiate(impactEffect, transform.position, transform.rotation);

            Destroy(this.gameObject);
        }
    }
}
