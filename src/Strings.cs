using UnityEngine;

/*
 * This Script is Typing Sentences on UI
 */
public class Strings : MonoBehaviour
{
    [TextArea(3, 10)]
    public string helpSentence;
}
