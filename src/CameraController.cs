/*
 * Each frame, while isFollowing is true and Start found a PlayerController, moves the camera to
 * the player's position plus XOffset and YOffset.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour {

	public PlayerController player;
	public bool isFollowing;

    public float XOffset;
    public float YOffset;

	void Start () {
		player = FindObjectOfType<PlayerController> ();
		isFollowing = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (player!=null && isFollowing) {
            // The camera keeps its own z. For example, a player at (5, 2) with offsets (3, 1) puts
            // the camera at (8, 3).
            transform.position = new Vector3(player.transform.position.x+XOffset, player.transform.position.y+YOffset, transform.position.z);
		}   
	}
}
