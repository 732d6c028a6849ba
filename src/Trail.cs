using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * This Script is for Alpha Animation of SpriteRenderer
 */
public class Trail : MonoBehaviour
{
    #region Fields
    public SpriteRenderer[] Pair;

    public Color Alpha;
    public Color MainColor = Color.white;
    public float Speed = 0.5f;
    public int NextRound = 8;
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        GetPairs();
        StartCoroutine(AnimationAlpha(Speed));
    }

    #region Main Function

    /// <summary>
    /// Getting Sprite renders in Array
    /// </summary>
    void GetPairs()
    {
        Pair = GetComponentsInChildren<SpriteRenderer>();
    }


    /// <summary>
    /// Making Alpha one and to color 4 to 1
    /// </summary>
    /// <param name="speed"></param> delay b/w each sprite render
    /// <returns></returns>
    IEnumerator AnimationAlpha(float speed)
    {
        for (int i = 0; i < Pair.Length; i++)
        {
            if (i == NextRound)
            {
                StartCoroutine(AnimationColor(Speed));
            }
            Pair[i].color = Alpha;

            yield return new WaitForSeconds(speed);
        }
    }


    /// <summary>
    /// Making Alpha one and to color 1 to 4
    /// </summary>
    /// <param name="speed"></param> delay b/w each sprite render
    /// <returns></returns>
    IEnumerator AnimationColor(float speed)
    {
        for (int i = 0; i < Pair.Length; i++)
        {
            if (i == NextRound)
            {
                StartCoroutine(AnimationAlpha(Speed));
            }
            Pair[i].color = MainColor;

            yield return new WaitForSeconds(speed);
        }
    }
    #endregion
}
