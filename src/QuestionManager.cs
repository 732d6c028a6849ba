/*
 * Runs a true-or-false quiz from a static pool of unanswered questions, which survives scene
 * loads. Start refills the pool from the inspector array only when it is missing or empty. A
 * correct answer adds 10 points, and every answer plays the tick and result animations and removes
 * the question. After timeBetweenQuestions seconds the next random question appears, or the
 * completion panel with a grade image chosen by score.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuestionManager : MonoBehaviour
{
    public Questions[] questions;
    public TextMeshProUGUI UserScoreText;
    public GameObject[] AssesmentImages;
    /// <summary>
    /// Because the pool is static, reloading the scene carries on with the questions not yet
    /// answered, while score, an instance field, starts again from 0.
    /// </summary>
    private static List<Questions> unansweredQuestions;
    private Questions currentQuestion;

    [SerializeField]
    private Animator quizAnimator;

    [SerializeField]
    private Animator resultAnimator;

    [SerializeField]
    private TextMeshProUGUI queText;

    [SerializeField]
    private float timeBetweenQuestions = 4f;


    private int score;
    public GameObject quizCompletePanel;
    // Start is called before the first frame update
    void Start()
    {
        if (unansweredQuestions == null || unansweredQuestions.Count == 0)
        {
            unansweredQuestions = questions.ToList<Questions>();
        }
        SetCurrentQuestion();

    }

    void SetCurrentQuestion()
    {
        // The pool must not be empty here. Start and ToNextQuestion only call this when it has
        // items, and the exclusive upper bound keeps the index valid.
        int randomQuestionIndex = Random.Range(0, unansweredQuestions.Count);
        currentQuestion = unansweredQuestions[randomQuestionIndex];
        queText.text = currentQuestion.que;
        // Clearing all four animator flags resets the tick and result displays left from the
        // previous answer.
        quizAnimator.SetBool("TrueTick", false);
        quizAnimator.SetBool("FalseTick", false);
        resultAnimator.SetBool("CorrectAnswer", false);
        resultAnimator.SetBool("WrongAnswer", false);
    }

    IEnumerator ToNextQuestion()
    {
        // The question is removed before the wait, which is what makes the answer methods ignore a
        // second tap during the pause.
        unansweredQuestions.Remove(currentQuestion);

        yield return new WaitForSeconds(timeBetweenQuestions);
        if (unansweredQuestions.Count <= 0)
        {
            quizCompletePanel.SetActive(true);
            // Image 4 is shown for every finished quiz, next to one of images 0 to 3 picked by
            // quizComplete, so the array needs at least five entries.
            AssesmentImages[4].SetActive(true);
            UserScoreText.gameObject.SetActive(true);
            quizComplete();
        }
        else
        {
            SetCurrentQuestion();

        }
    }

    public void UserSelectTrue()
    {
        // A second tap before the next question is shown is ignored.
        if (!unansweredQuestions.Contains(currentQuestion))
            return;
        quizAnimator.SetBool("TrueTick", true);

        if (currentQuestion.isTrue)
        {
            Debug.Log("Correct");
            score = score + 10;
            // An empty format string gives the same text as ToString(), so 30 shows as "30".
            UserScoreText.text = score.ToString("");

            StartCoroutine(resultTrueAnimation());
        }
        else
        {
            StartCoroutine(resultFalseAnimation());
            Debug.Log("Wrong");

        }
        StartCoroutine(ToNextQuestion());
    }

    public void UserSelectFalse()
    {
        // A second tap before the next question is shown is ignored.
        if (!unansweredQuestions.Contains(currentQuestion))
            return;
        quizAnimator.SetBool("FalseTick", true);

        if (!currentQuestion.isTrue)
        {
            Debug.Log("Correct");
            score = score + 10;
            UserScoreText.text = score.ToString("");
            StartCoroutine(resultTrueAnimation());

        }
        else
        {
            StartCoroutine(resultFalseAnimation());
            Debug.Log("Wrong");

        }
        StartCoroutine(ToNextQuestion());
    }

    IEnumerator resultFalseAnimation()
    {
        resultAnimator.SetBool("WrongAnswer", true);

        yield return new WaitForSeconds(4);
    }
    IEnumerator resultTrueAnimation()
    {
        resultAnimator.SetBool("CorrectAnswer", true);

        yield return new WaitForSeconds(4);
    }

    void quizComplete()
    {
        // Scores are multiples of 10. A score of 30 or less shows image 3, 40 to 50 shows image 2,
        // 60 to 80 shows image 1, and above 80 shows image 0. For example, 7 correct answers give
        // 70 and image 1.
        if(score <= 30)
        {
            AssesmentImages[3].SetActive(true);
        }
        else if (score <= 50) 
        { 
            AssesmentImages[2].SetActive(true);
        }
        else if (score <= 80)
        { 
            AssesmentImages[1].SetActive(true);
        }
        else if (score > 80) { AssesmentImages[0].SetActive(true);
        }
    }
}
