/*
 * Finishes a level when the player stands in this trigger zone and presses Finish. Entering or
 * leaving the zone sets PlayerInZone and switches the UI navigation, and Update reads the button
 * from both Input and CrossPlatformInputManager before asking LevelManager to load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class LevelLoader : MonoBehaviour
{

    /// <summary>
    /// -1 loads the next level in order, and any other value is passed to LevelManager.LoadLevel as
    /// a specific level.
    /// </summary>
    public int levelToLoad = -1;

    public UIManager uiManager;
    public LevelManager levelManager;


    private bool PlayerInZone;

    // Use this for initialization
    void Start()
    {
        PlayerInZone = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Finish") || CrossPlatformInputManager.GetButtonDown("Finish"))
        {
            if (PlayerInZone)
            {
                if (levelToLoad == -1)
                {
                    levelManager.LoadNextLevel();
                }
                else
                {
                    levelManager.LoadLevel(levelToLoad);
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "player")
        {
            PlayerInZone = true;
            uiManager.showFinishNavigation();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "player")
        {
            PlayerInZone = false;
            uiManager.showGameplayNavigation();
        }
    }
}
