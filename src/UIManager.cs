/*
 * Drives the HUD and the question dialog by switching their GameObjects on and off and by writing
 * QuestManager's life, score and question into Text labels. The gameplay and finish controls are
 * always set as a pair, one on and one off. The answer buttons' calls go through QuestManager,
 * which closes the dialog here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public QuestManager questManager;

    public GameObject gameplayNavigation;
    public GameObject finishNavigation;
    public GameObject questionDialog;

    public Text questionText;
    public Text[] answerTexts;
    public Text lifeText;
    public Text scoreText;

    /// <summary>
    /// Sets the HUD up for a new level, which starts the level's quest state clean.
    /// </summary>
    public void init()
    {
        // Must come before updateLifeText, which reads the life this call resets to maxLife; score
        // is not touched, so the score text keeps the running total.
        questManager.init();
        showGameplayNavigation();
        toggleQuestionDialog(false);
        updateLifeText();
        updateScoreText();
    }

    public void showFinishNavigation()
    {
        gameplayNavigation.SetActive(false);
        finishNavigation.SetActive(true);
    }

    public void showGameplayNavigation()
    {
        gameplayNavigation.SetActive(true);
        finishNavigation.SetActive(false);
    }

    public bool isQuestionDialogShown()
    {
        return questionDialog.activeSelf;
    }

    public void toggleQuestionDialog(bool state)
    {
        questionDialog.SetActive(state);
    }

    public void showQuestion(QuestionTemplate question)
    {
        questionText.text = question.question;
        // Loops over the question's answers, so answerTexts needs at least that many slots; any
        // extra slots keep their old text.
        for (int i = 0; i < question.answers.Length; i++)
        {
            answerTexts[i].text = question.answers[i];
        }
    }

    public void updateLifeText()
    {
        lifeText.text = questManager.life.ToString();
    }

    public void updateScoreText()
    {
        scoreText.text = questManager.score.ToString();
    }
}
