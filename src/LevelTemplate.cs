/*
 * Holds one level's id, its unlock state, its design object and its question and checkpoint
 * managers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class LevelTemplate : MonoBehaviour {
    public int levelId = -1;
    public bool unlocked = false;
    public int levelUnlockedWhenFinish = -1;

    public GameObject levelDesign;
    public QuestionManager questionManager;
    public CheckpointManager checkpointManager;

    // Use this for initialization
    void Start() {
        // The default of -1 means finishing unlocks the next id, so levelId 3 unlocks 4. Any other
        // value set in the inspector is kept.
        levelUnlockedWhenFinish = levelUnlockedWhenFinish == -1 ? levelId + 1 : levelUnlockedWhenFinish;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

}
