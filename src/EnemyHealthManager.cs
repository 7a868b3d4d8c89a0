/*
 * Tracks an enemy's health. giveDamage lowers it and plays the hurt sound. Update sees health at
 * or below zero, then spawns the death effect, adds pointsOnDeath to the score, records the enemy
 * in QuestManager's checkpointDeathSnails and hides it. toggleEnemy(true) brings the enemy back
 * with the health saved in Start.
 */
using UnityEngine;

public class EnemyHealthManager : MonoBehaviour
{

    public int enemyHealth;
    public GameObject core;

    public GameObject deathEffect;

    public int pointsOnDeath;

    /// <summary>
    /// Starting health, copied from enemyHealth in Start, used to reset enemyHealth when the enemy
    /// comes back.
    /// </summary>
    private int health;

    private bool isDead;

    // Use this for initialization
    void Start()
    {
        health = enemyHealth;
    }

    // Update is called once per frame
    void Update()
    {
        if (enemyHealth <= 0 && !isDead)
        {
            // The isDead guard means the score and the list entry are added only once for each
            // death.
            isDead = true;
            Instantiate(deathEffect, transform.position, transform.rotation);
            core.GetComponentInChildren<QuestManager>().addScore(pointsOnDeath);
            core.GetComponentInChildren<QuestManager>().checkpointDeathSnails.Add(this.gameObject);
            toggleEnemy(false);
        }
    }

    public void toggleEnemy(bool state)
    {
        if (state)
        {
            //Whats happened after checkpoint restart
            enemyHealth = health;
            isDead = false;
            this.gameObject.SetActive(true);
        }
        else
        {   //What happens before restarting checkpoint
            isDead = true;
            this.gameObject.SetActive(false);
        }
    }

    public void giveDamage(int damageToGive)
    {
        enemyHealth -= damageToGive;
        core.GetComponentInChildren<AudioManager>().PlayEnemyHurtClip();
    }
}
