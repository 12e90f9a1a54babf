/*
 * Holds the cast and fight scores and averages them on request. CalculateFinalScore must run after
 * both setters; for example, a cast of 80 and a fight of 60 give 70. GetScoreFinal returns the
 * last calculated value, which is 0 before any calculation.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    private float scoreFinal;
    private float scoreFromCast;
    private float scoreFromFight;

    private void Awake()
    {
        scoreFromCast = 0;
        scoreFromFight = 0;
    }

    public void SetScoreFromCast(float newScoreFromCast)
    {
        scoreFromCast = newScoreFromCast;
    }

    public void SetScoreFromFight(float newScoreFromFight)
    {
        scoreFromFight = newScoreFromFight;
    }

    public void CalculateFinalScore()
    {
        scoreFinal = (scoreFromCast + scoreFromFight) / 2;
    }

    public float GetScoreFinal()
    {
        return scoreFinal;
    }
}
