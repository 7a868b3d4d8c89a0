/*
 * Plays sound effects through one shared effect source. Each Play method puts its clip on
 * effectPlayer and starts it, but only when that clip is set and audioFxEnabled is true. Because
 * all four effects share one source, starting an effect cuts off whichever effect was still
 * playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{

    public AudioSource musicPlayer;
    public AudioSource effectPlayer;
    public bool audioEnabled = true;
    public bool audioFxEnabled = true;

    public AudioClip reviveClip;
    public AudioClip coinPickupClip;
    public AudioClip jumpClip;
    public AudioClip enemyHurtClip;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayReviveClip()
    {
        // With a null clip or effects turned off the call does nothing, and any effect already
        // playing keeps going.
        if (reviveClip != null && audioFxEnabled)
        {
            effectPlayer.clip = reviveClip;
            effectPlayer.Play();
        }
    }

    public void PlayCoinPickupClip()
    {
        if (coinPickupClip != null && audioFxEnabled)
        {
            effectPlayer.clip = coinPickupClip;
            effectPlayer.Play();
        }
    }

    public void PlayJumpClip()
    {
        if (jumpClip != null && audioFxEnabled)
        {
            effectPlayer.clip = jumpClip;
            effectPlayer.Play();
        }
    }

    public void PlayEnemyHurtClip()
    {
        if (enemyHurtClip != null && audioFxEnabled)
        {
            effectPlayer.clip = enemyHurtClip;
            effectPlayer.Play();
        }
    }
}
