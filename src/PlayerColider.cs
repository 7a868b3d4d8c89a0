/*
 * Handles each trigger the player touches by its tag. Coins go to PlayerController. A question box
 * gets a question id on first contact and opens the question dialog unless it is already answered.
 * Spikes, level borders and enemies hurt the player, and a checkpoint is registered the first time
 * it is entered. Leaving a question box closes the dialog.
 */
using System;
using UnityEngine;

public class PlayerColider : MonoBehaviour
{

    public UIManager uiManager;
    public QuestManager questManager;
    public PlayerController playerController;

    void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag.Equals("coin"))
        {
            playerController.CoinPickup(other.gameObject);
        }
        else if (other.tag.Equals("questionbox"))
        {
            // While a dialog is open, a second box can't replace the question being answered.
            if (!uiManager.isQuestionDialogShown())
            {
                // A box without a QuestionBox gets one added. Its id is assigned on first contact
                // and stays on the box, so re-entering uses the same question.
                if (other.GetComponent<QuestionBox>() == null)
                {
                    other.gameObject.AddComponent<QuestionBox>();
                }

                if (other.GetComponent<QuestionBox>().QuestID == -1)
                {
                    other.GetComponent<QuestionBox>().QuestID = questManager.generateQuestId();
                }
                
                // Ids already in doneAnswering are skipped, so an answered box no longer opens the
                // dialog.
                if (!questManager.doneAnswering.ContainsKey(other.GetComponent<QuestionBox>().QuestID))
                {
                    questManager.initQuestById(other.GetComponent<QuestionBox>().QuestID, other.gameObject);
                    uiManager.toggleQuestionDialog(true);
                }
            }
        }
        
        else if (other.tag.Equals("colider_spike"))
        {
            if (other.gameObject.GetComponent<Obstacle>() != null)
            {
                questManager.HurtPlayer(other.gameObject.GetComponent<Obstacle>().damageToGive);
                uiManager.updateLifeText();
            }
            else
            {
                // Without an Obstacle component a fixed 99 is passed to HurtPlayer.
                questManager.HurtPlayer(99);

            } 
        }

        else if (other.tag.Equals("level_border"))
        {
            if (other.gameObject.GetComponent<Obstacle>() != null)
            {
                questManager.HurtPlayer(other.gameObject.GetComponent<Obstacle>().damageToGive);
            }
            else
            {
                questManager.HurtPlayer(99);
            }
        }

        else if (other.tag.Equals("enemy"))
        {
            if (other.gameObject.GetComponent<Obstacle>() != null)
            {
                questManager.HurtPlayer(other.gameObject.GetComponent<Obstacle>().damageToGive);
                // Setting the counter to its full length starts the knockback. The side depends on
                // the enemy's x: an enemy at a smaller x sets knockFromRight false, and an equal
                // or greater x sets it true.
                playerController.knockbackCounter = playerController.knockbackLength;
                if (other.transform.position.x < transform.position.x) {
                    playerController.knockFromRight = false;
                }
                else
                {
                    playerController.knockFromRight = true;
                }
                uiManager.updateLifeText();

            }
            else
            {
                // An enemy without an Obstacle respawns the player instead of doing damage.
                playerController.RespawnPlayer();
            }  
            
        }
        
        
        else if (other.tag.Equals("checkpoint"))
        {
            // The checkpointEntered check keeps a checkpoint from being registered again or made
            // current again on each touch.
            if (!questManager.checkpointEntered.ContainsKey(other.GetComponent<CheckpointArea>().id))
            {
                questManager.enterCheckpoint(other.GetComponent<CheckpointArea>().id);
                    questManager.currentCheckpoint = other.gameObject;
                Debug.Log("Activated Checkpoint" + other.transform.position);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag.Equals("questionbox"))
        {
            if (uiManager.isQuestionDialogShown())
            {
                uiManager.toggleQuestionDialog(false);
            }
        }
    }
}
