using UnityEngine;

public class DestroyObjectOverTime : MonoBehaviour
{
    public float lifetime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts lifetime down in seconds; for example 2 becomes 0 after two seconds and destroys
        // on the next frame below zero.
        lifetime -= Time.deltaTime;
        if (lifetime < 0)
        {
            Destroy(this.gameObject);
        }
    }
}
