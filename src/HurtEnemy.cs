/*
 * Damages an enemy that enters this trigger and bounces the parent's Rigidbody2D upward, setting
 * its vertical velocity to bounceOnenemy and keeping its horizontal velocity.
 */
using UnityEngine;

public class HurtEnemy : MonoBehaviour
{

    public int damageToGive;
    public float bounceOnenemy;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "enemy")
        {
            other.GetComponent<EnemyHealthManager>().giveDamage(damageToGive);
            transform.parent.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.parent.GetComponent<Rigidbody2D>().velocity.x, bounceOnenemy);
        }
    }
}
