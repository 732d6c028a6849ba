/*
 * Runs a drag-and-drop picture puzzle. StartPuzzle shows one randomly chosen puzzle from the
 * container's children, sets the matching preview sprite, and re-enables and resets that puzzle's
 * pieces. Droper calls Result for each correct drop, and OnComplete fires when the solved count
 * reaches TotalPuzzlePieces.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PuzzleManager : MonoBehaviour
{
    private static PuzzleManager _Instance;
    public static PuzzleManager Instance { get { return _Instance; } }

    public GameObject PuzzleContainer;
    public Image ViewImage;
    public Sprite[] PreviewSprite;
    public bool Draging;
    public UnityEvent OnComplete;
    public int TotalPuzzlePieces = 9;

    private int solvedCount;

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }


    public void StartPuzzle()
    {
        gameObject.SetActive(true);
        solvedCount = 0;
        // The integer overload excludes the upper bound, so with 3 puzzles rand is 0, 1 or 2.
        // PreviewSprite needs a sprite at the index of each child.
        int rand = Random.RandomRange(0, PuzzleContainer.transform.childCount);
        for (int i = 0; i < PuzzleContainer.transform.childCount; i++)
        {
            PuzzleContainer.transform.GetChild(i).gameObject.SetActive(false);
        }
        PuzzleContainer.transform.GetChild(rand).gameObject.SetActive(true);
        ViewImage.sprite = PreviewSprite[rand];
        Transform target = PuzzleContainer.transform.GetChild(rand);
        for (int i = 0; i < target.transform.childCount; i++)
        {
            Dragger drag = target.transform.GetChild(i).transform.GetComponent<Dragger>();
            drag.enabled = true;
            // init puts each piece back where Start found it, so a replay begins from the
            // scattered layout.
            drag.init();
        }
    }

    public void Result()
    {
        solvedCount++;
        // The check is for exact equality, so TotalPuzzlePieces must match the piece count of the
        // chosen puzzle. With 9, the ninth correct drop completes it.
        if (solvedCount == TotalPuzzlePieces)
        {
            Complete();
        }
    }
    public void Complete()
    {
        print("puzzle Complete");
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }
}
