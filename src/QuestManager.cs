using System.Collections.Generic;
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public LevelManager levelManager;
    public UIManager uiManager;
    public PlayerController playerController;

    public int maxLife = 3;
    public int life;
    public int score;

    /// <summary>
    /// Answered question ids, with whether the answer was right.
    /// </summary>
    public Dictionary<int, bool> doneAnswering = new Dictionary<int, bool>();
    public Dictionary<int, bool> checkpointEntered = new Dictionary<int, bool>();
    /// <summary>
    /// Enemies killed since the last checkpoint; a respawn brings them back.
    /// </summary>
    public List<GameObject> checkpointDeathSnails = new List<GameObject>();

    private int questIdsGiven;
    private int currentQuestId;

    /// <summary>
    /// The same value as LevelManager's, where the player respawns.
    /// </summary>
    public GameObject currentCheckpoint
    {
        get { return levelManager.currentCheckpoint; }
        set { levelManager.currentCheckpoint = value; }
    }

    public void init()
    {
        life = maxLife;
        questIdsGiven = 0;
        doneAnswering.Clear();
        checkpointEntered.Clear();
        checkpointDeathSnails.Clear();
    }

    public void addScore(int points)
    {
        score += points;
        uiManager.updateScoreText();
    }

    public void HurtPlayer(int damage)
    {
        life -= damage;
        if (life <= 0)
        {
            playerController.RespawnPlayer();
        }
    }

    /// <summary>
    /// Gives the level's question ids in order, wrapping when there are more boxes than questions.
    /// </summary>
    public int generateQuestId()
    {
        return questIdsGiven++ % levelManager.currentQuestion.Count;
    }

    public void initQuestById(int id, GameObject questionBox)
    {
        currentQuestId = id;
        uiManager.showQuestion(levelManager.currentQuestion[id]);
    }

    /// <summary>
    /// Called by the question dialog's answer buttons with the chosen answer's index.
    /// </summary>
    public void answerQuestion(int answer)
    {
        QuestionTemplate question = levelManager.currentQuestion[currentQuestId];
        doneAnswering[currentQuestId] = answer == question.rightAnswer;
        if (doneAnswering[currentQuestId])
        {
            addScore(question.points);
        }
        uiManager.toggleQuestionDialog(false);
    }

    public void enterCheckpoint(int id)
    {
        checkpointEntered.Add(id, true);
        // Enemies killed before this checkpoint stay dead.
        checkpointDeathSnails.Clear();
    }
}
