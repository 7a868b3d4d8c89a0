/// <summary>
/// Plain serializable data for one question: its text, its answers, the right answer's index and
/// its points.
/// </summary>
[System.Serializable]
public class QuestionTemplate
{
    public int id;
    public string question;
    public string[] answers;
    public int rightAnswer;
    public int points;
}
