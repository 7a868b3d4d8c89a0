using UnityEngine;

public class QuestionBox : MonoBehaviour
{
    /// <summary>
    /// -1 until the box is given a question.
    /// </summary>
    public int QuestID = -1;
}
