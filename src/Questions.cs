/*
 * One True/False Question of QuestionManager
 */
[System.Serializable]
public class Questions
{
    public string que;
    public bool isTrue;
}
