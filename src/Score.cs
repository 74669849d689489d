/*
 * Adds points to a running total and writes it to a UI text. Instance lazily finds the scene's
 * Score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private static Score _instance;
    public static Score Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Score>();
            }
            return _instance;
        }
    }

    public int scoreValue;

    public Text scoreText;

    /// <summary>
    /// For example, a score of 50 plus 20 shows "70". Negative points lower the total.
    /// </summary>
    public void UpdateScore(int points)
    {
        scoreValue += points;
        scoreText.text = scoreValue.ToString();
    }
}
