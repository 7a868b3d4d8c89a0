using UnityEngine;

public class DestroyFinishedParticle : MonoBehaviour
{

    private ParticleSystem thisParticleSystem;

    // Use this for initialization
    void Start()
    {
        thisParticleSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // Waits until the particle system has stopped playing, then removes the whole object it
        // sits on.
        if (thisParticleSystem.isPlaying)
        {
            return;
        }

        Destroy(this.gameObject);
    }

    void OnBecameInvisible() {
        Destroy(this.gameObject); 
    }
}
