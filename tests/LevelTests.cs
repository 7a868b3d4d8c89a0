/*
 * Drives level start-up, level switching, question boxes, damage and checkpoint respawn through a
 * two-level scene built by the Scene base class. Each test advances the scene with Host.Frame and
 * fires trigger messages at the player or the loader, either directly or through touch. It then
 * asserts on manager fields and on the life, score and sound readouts. Most tests run one frame
 * before acting so that start-up has already put a level in place. The expected numbers come from
 * the Scene templates: checkpoints at x = 10·id and 10·id + 5, questions worth 20 points, and a
 * coin at x = 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class LevelTests : Scene
{
    /// <summary>
    /// Two templates let tests move from level 0 to level 1, and they make index 2 a level that
    /// does not exist.
    /// </summary>
    public LevelTests() : base(2)
    {
    }

    [Fact]
    public void AwakeStartsTheSavedLevel()
    {
        // The saved level and unlock list are written before the first frame, so start-up is
        // expected to read them back and begin at level 1 rather than 0.
        SaveManager.currentLevel = 1;
        SaveManager.levelUnlockStatus = new List<int> { 1, 1 };
        SaveManager.SaveLevelData();
        Host.Frame(0.1f);

        Assert.Equal(1, levelManager.currentLevel);
        Assert.Equal(new[] { 1, 1 }, SaveManager.levelUnlockStatus);
        Assert.True(levels[1].gameObject.activeSelf && !levels[0].gameObject.activeSelf);
        // The container's first child is the layout placed for the running level. It must not be
        // the template's own levelDesign, so the layout is expected to be a copy, with its coin
        // active.
        Transform layout = levelManager.levelContainer.GetChild(0);
        Assert.NotSame(levels[1].levelDesign.transform, layout);
        Assert.True(layout.GetComponentInChildren<CoinPickup>().gameObject.activeInHierarchy);
        // Level 1's first checkpoint is at x = 10·1 = 10, which is where the player is expected to
        // start.
        Assert.Equal(10f, player.transform.position.x);
        Assert.Equal("3", life);
    }

    [Fact]
    public void UnknownLevelChangesNothing()
    {
        Host.Frame(0.1f);
        // Console output is redirected so the not-found message can be checked.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        levelManager.LoadLevel(2);
        Host.Frame(0.1f);
        Assert.Contains("Level Not Found", log.ToString());
        // Level 0 stays current, its two questions stay queued and only one layout stays in the
        // container, so a bad index tears nothing down.
        Assert.Equal((0, 2, 1), (levelManager.currentLevel, levelManager.currentQuestion.Count, levelManager.levelContainer.childCount));
    }

    [Fact]
    public void FinishInTheZoneLoadsTheNextLevel()
    {
        LevelLoader loader = thing<LevelLoader>("finish", 8, 0);
        // The loader is wired by hand because Scene wires only the core managers and the player.
        loader.uiManager = uiManager;
        loader.levelManager = levelManager;
        Host.Frame(0.1f);
        // Finish is pressed before the player has entered the zone, so the level must not change.
        CrossPlatformInputManager.SetButtonDown("Finish");
        Host.Frame(0.1f);
        Assert.Equal(0, levelManager.currentLevel);

        // Entering the zone is expected to swap gameplay navigation for finish navigation, and
        // leaving swaps it back.
        loader.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.True(uiManager.finishNavigation.activeSelf && !uiManager.gameplayNavigation.activeSelf);
        loader.gameObject.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        Assert.True(uiManager.gameplayNavigation.activeSelf && !uiManager.finishNavigation.activeSelf);
        loader.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        CrossPlatformInputManager.SetButtonDown("Finish");
        Host.Frame(0.1f);
        // With the player back in the zone, Finish moves to level 1 and leaves both levels
        // unlocked.
        Assert.Equal(1, levelManager.currentLevel);
        Assert.Equal(new[] { 1, 1 }, SaveManager.levelUnlockStatus);

        // No exit message has been sent since the last entry, so the player still counts as inside
        // the zone and the new target loads at once.
        loader.levelToLoad = 0;
        CrossPlatformInputManager.SetButtonDown("Finish");
        Host.Frame(0.1f);
        Assert.Equal(0, levelManager.currentLevel);
    }

    [Fact]
    public void NextLevelStartsClean()
    {
        Host.Frame(0.1f);
        // Each step puts state into one per-level collection: a checkpoint entry, an answer, a hit
        // and a dead enemy. This lets the test check that the next level clears all of them.
        touch(levels[0].checkpointManager.checkpoints[1].transform);
        touch(thing<Collider2D>("questionbox", 6, 0));
        questManager.answerQuestion(1);
        touch(thing<Obstacle>("enemy", 7, 0));
        questManager.checkpointDeathSnails.Add(new GameObject("Dead"));

        levelManager.LoadNextLevel();
        Host.Frame(0.1f);
        // Only one layout remains in the container, so the old level's layout has been removed.
        Assert.Equal((1, 1), (levelManager.currentLevel, levelManager.levelContainer.childCount));
        Assert.Same(levels[1].checkpointManager.checkpoints[0], questManager.currentCheckpoint);
        // Life returns to 3, but the 20 points from the right answer to a 20-point question carry
        // over.
        Assert.Equal(("3", "20"), (life, score));
        Assert.Empty(questManager.doneAnswering);
        Assert.Empty(questManager.checkpointEntered);
        Assert.Empty(questManager.checkpointDeathSnails);
        // Question ids are expected to start again from 0 on the new level.
        Assert.Equal(0, questManager.generateQuestId());
    }

    [Fact]
    public void QuestionBoxAsksOnceAndScoresTheRightAnswer()
    {
        Host.Frame(0.1f);
        // Two boxes sit at x = 6 and x = 9. thing returns their trigger colliders.
        Collider2D box = thing<Collider2D>("questionbox", 6, 0), other = thing<Collider2D>("questionbox", 9, 0);
        touch(box);
        Assert.True(uiManager.isQuestionDialogShown());
        Assert.Equal(("First", "right"), (uiManager.questionText.text, uiManager.answerTexts[1].text));
        // The first question is still open, so the second box is expected to get no QuestionBox.
        touch(other);
        Assert.Null(other.GetComponent<QuestionBox>());

        // Answer index 1 is the template's rightAnswer, so the dialog closes and the score rises
        // by the question's 20 points.
        questManager.answerQuestion(1);
        Assert.False(uiManager.isQuestionDialogShown());
        Assert.Equal("20", score);
        // A box that has already been answered does not open the dialog again.
        touch(box);
        Assert.False(uiManager.isQuestionDialogShown());

        touch(other);
        Assert.Equal("Second", uiManager.questionText.text);
        // Answer 0 is wrong, so the score stays at 20 and the second question's doneAnswering
        // entry stays false.
        questManager.answerQuestion(0);
        Assert.Equal("20", score);
        Assert.False(questManager.doneAnswering[1]);
        touch(thing<Collider2D>("questionbox", 12, 0));
        // Leaving a box's trigger is expected to leave the dialog closed.
        player.SendMessage("OnTriggerExit2D", box);
        Assert.False(uiManager.isQuestionDialogShown());
    }

    [Fact]
    public void HurtTakesLifeAndNoLifeRespawnsAtTheCheckpoint()
    {
        // A knockback length of 1 keeps the counter at 1, since no frame runs after the hit to
        // count it down.
        playerController.knockbackLength = 1;
        Host.Frame(0.1f);
        Obstacle spike = thing<Obstacle>("colider_spike", 3, 0), biter = thing<Obstacle>("enemy", 4, 0);
        spike.damageToGive = biter.damageToGive = 1;
        touch(spike);
        Assert.Equal("2", life);
        touch(biter);
        Assert.Equal("1", life);
        // The biter at x = 4 is to the right of the player at x = 0, so the knockback comes from
        // the right.
        Assert.True(playerController.knockFromRight && playerController.knockbackCounter == 1);

        GameObject dead = new GameObject("Dead");
        // The dead enemy is hidden and recorded in checkpointDeathSnails, and respawn is expected
        // to bring it back.
        dead.AddComponent<EnemyHealthManager>().toggleEnemy(false);
        questManager.checkpointDeathSnails.Add(dead);
        player.transform.position = new Vector3(9, 9, 0);
        // The level border kills outright. Life resets to 3, the player returns to level 0's first
        // checkpoint at (0, 0) and the revive clip plays.
        touch(thing<Collider2D>("level_border", 9, 9));
        Assert.Equal("3", life);
        Assert.Equal((0f, 0f), (player.transform.position.x, player.transform.position.y));
        Assert.Same(audioManager.reviveClip, sound);
        Assert.True(dead.activeSelf);

        player.transform.position = new Vector3(9, 9, 0);
        // Touching an object that carries only an EnemyHealthManager also sends the player back to
        // x = 0.
        touch(thing<EnemyHealthManager>("enemy", 9, 9));
        Assert.Equal(0f, player.transform.position.x);
    }

    [Fact]
    public void CheckpointIsTheRespawnPointFromItsFirstTouch()
    {
        Host.Frame(0.1f);
        List<GameObject> checkpoints = levels[0].checkpointManager.checkpoints;
        // Checkpoint ids follow the order in which Scene parented them.
        Assert.Equal(new[] { 0, 1 }, checkpoints.ConvertAll(c => c.GetComponent<CheckpointArea>().id));
        touch(checkpoints[0].transform);
        touch(checkpoints[1].transform);
        touch(checkpoints[0].transform);
        // Touching checkpoint 0 again after checkpoint 1 does not move the respawn point back.
        Assert.Same(checkpoints[1], levelManager.currentCheckpoint);
        playerController.RespawnPlayer();
        // Respawn uses checkpoint 1, which for level 0 sits at x = 10·0 + 5 = 5.
        Assert.Equal(5f, player.transform.position.x);
    }
}
