using UnityEngine;

public class CheckpointArea : MonoBehaviour
{

    /// <summary>
    /// Defaults to -1, which is never a valid list index.
    /// </summary>
    public int id = -1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
