/*
 * Builds the checkpoint list from this object's children in hierarchy order. Each child's
 * CheckpointArea gets an id equal to its index, so id n refers to checkpoints[n].
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckpointManager : MonoBehaviour {
	public List<GameObject> checkpoints;
	// Use this for initialization
	void Start () {
        checkpoints = new List<GameObject>();
        for (int a = 0; a < transform.childCount; a++)
        {
            transform.GetChild(a).GetComponent<CheckpointArea>().id = a;
            checkpoints.Add(transform.GetChild(a).gameObject);
        }
	}

    public void fetch()
    {
        // fetch repeats Start's scan so the list and ids can be rebuilt after the children change.
        // A child without a CheckpointArea throws on the id assignment.
        checkpoints = new List<GameObject>();
        for (int a = 0; a < transform.childCount; a++)
        {
            transform.GetChild(a).GetComponent<CheckpointArea>().id = a;
            checkpoints.Add(transform.GetChild(a).gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

}
