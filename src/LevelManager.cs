/*
 * Loads saved progress, registers each level template by its levelId and switches the game between
 * levels. Awake switches each template on while its checkpoint and question managers are prepared,
 * then matches the template's unlocked flag to SaveManager's unlock list, adding a locked entry
 * for any new template. It then starts either the first template's level or the saved one.
 * activateLevel handles every switch: it hides the previous template, records and saves progress,
 * indexes the level's questions, and swaps the design copy under levelContainer before resetting
 * the UI and player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public bool debugMode;
    public PlayerController playerController;
    public UIManager uiManager;

    public Transform levelContainer;
    public int currentLevel = -1;
    public LevelTemplate[] levelTemplate;
    public Dictionary<int, LevelTemplate> levels;
    public Dictionary<int, QuestionTemplate> currentQuestion;
    public GameObject currentCheckpoint;
    // Use this for initialization
    void Awake()
    {
        SaveManager.LoadAllData();
        levels = new Dictionary<int, LevelTemplate>();
        currentQuestion = new Dictionary<int, QuestionTemplate>();
        // In debug mode the inspector value of currentLevel is kept in place of the saved one, and
        // -1 starts from the first template.
        currentLevel = debugMode ? currentLevel : SaveManager.currentLevel;
        for (int i = 0; i < levelTemplate.Length; i++)
        {
            levelTemplate[i].gameObject.SetActive(true);
            if (null != levelTemplate[i].GetComponent<LevelTemplate>())
            {
                levelTemplate[i].GetComponent<LevelTemplate>().checkpointManager.gameObject.SetActive(true);
                levelTemplate[i].GetComponent<LevelTemplate>().checkpointManager.fetch();
                levelTemplate[i].GetComponent<LevelTemplate>().questionManager.gameObject.SetActive(true);
                // The template's own design stays hidden; activateLevel shows a copy of it
                // instead.
                levelTemplate[i].GetComponent<LevelTemplate>().levelDesign.SetActive(false);
                // Unlock status is matched to templates by array position: with 3 saved entries
                // and 5 templates, templates 3 and 4 each get a new 0 entry and keep their own
                // unlocked value.
                if (i < SaveManager.levelUnlockStatus.Count)
                {
                    levelTemplate[i].GetComponent<LevelTemplate>().unlocked = SaveManager.levelUnlockStatus[i] == 1;
                }
                else
                {
                    SaveManager.levelUnlockStatus.Add(0);
                }
                // A duplicate levelId makes Add throw.
                levels.Add(levelTemplate[i].GetComponent<LevelTemplate>().levelId, levelTemplate[i].GetComponent<LevelTemplate>());
            }
            levelTemplate[i].gameObject.SetActive(false);
        }
        // Saves any entries added in the loop above.
        SaveManager.SaveLevelData();
        if(currentLevel == -1)
        {
            initLevel();
        }
        else
        {
            LoadLevel(currentLevel);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void initLevel()
    {
        currentLevel = levelTemplate[0].gameObject.GetComponent<LevelTemplate>().levelId;
        activateLevel(currentLevel);
    }

    public void LoadLevel(int levelToLoad)
    {
        activateLevel(levelToLoad);
    }

    public void RestartLevel()
    {
        activateLevel(currentLevel);
    }

    public void LoadNextLevel()
    {
        // An id outside the range only logs, and the current level keeps running.
        activateLevel(levels[currentLevel].levelUnlockedWhenFinish);
    }

    private void activateLevel(int levelToActivate)
    {
        // Ids double as indices into levelUnlockStatus, so they must run from 0 to levels.Count - 1.
        if (levelToActivate < 0 || levelToActivate >= levels.Count)
        {
            Debug.Log("Level Not Found");
            return;
        }
        // Questions are keyed by their position, so the previous level's entries must be cleared
        // or Add would hit duplicate keys.
        currentQuestion.Clear();
        if(currentLevel != -1 && levels.ContainsKey(currentLevel))
            levels[currentLevel].gameObject.SetActive(false);
        currentLevel = levelToActivate;
        levels[levelToActivate].unlocked = true;
        SaveManager.currentLevel = levelToActivate;
        // Entering a level unlocks it and saves it as the level to resume.
        SaveManager.levelUnlockStatus[levelToActivate] = 1;
        SaveManager.SaveLevelData();
        levels[levelToActivate].gameObject.SetActive(true);
        // Play starts at the level's first checkpoint, so its checkpoints must not be empty.
        currentCheckpoint = levels[levelToActivate].checkpointManager.checkpoints[0];

        for (int i = 0; i < levels[levelToActivate].questionManager.questions.Length; i++)
        {
            // Each question's id is set to its array index, matching its key in currentQuestion.
            levels[levelToActivate].questionManager.questions[i].id = i;
            currentQuestion.Add(i, levels[levelToActivate].questionManager.questions[i]);
        }

        if (levelContainer.childCount > 0)
        {
            Destroy(levelContainer.GetChild(0).gameObject);
        }
        uiManager.init();
        playerController.InitPlayer();
        Transform tf = Instantiate(levels[levelToActivate].levelDesign.transform);
        tf.SetParent(levelContainer);
        tf.gameObject.SetActive(true);

        
    }
    public LevelTemplate getCurrentLevel()
    {
        // Throws if currentLevel is not a registered id, for example while it is still -1.
        return levels[currentLevel];
    }
    


}
