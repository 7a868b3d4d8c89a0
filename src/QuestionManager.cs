/*
 * A data-only component holding a level's question list, with no behaviour.
 */
using UnityEngine;

public class QuestionManager : MonoBehaviour
{
    public QuestionTemplate[] questions;
}
