using UnityEngine;

/// <summary>
/// Keeps the score, the kills and the play time of a flight.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int Score;
    public int Killed;
    public int KilledAirplanes;
    public int TargetHits;
    public float time;

    void Update()
    {
        // Scaled time, so it stands still while paused.
        time += Time.deltaTime;
    }

    /// <summary>
    /// Enemy type 1 is an airplane; any other type is a target hit.
    /// </summary>
    public void AddScore(int score, int enemyType)
    {
        Score += score;
        Killed++;
        if (enemyType == 1)
            KilledAirplanes++;
        else
            TargetHits++;
    }

    public void GameOver()
    {
        GameUI ui = (GameUI)FindObjectOfType(typeof(GameUI));
        ui.Mode = 1;
    }
}
