/*
 * Awards score for an enemy kill when the killer is the player, then runs the base death handling.
 */
using UnityEngine;

public class EnemyDead : FlightOnDead
{
    public int ScoreAdd = 10;
    public int EnemyType = 1;

    // Use this for initialization
    void Start()
    {

    }

    public override void OnDead(GameObject killer)
    {

        // A kill by a non-player, or with no killer, adds no score.
        if (killer && killer.gameObject.GetComponent<PlayerManager>())
        {
            GameManager g = (GameManager)FindObjectOfType(typeof(GameManager));
            g.AddScore(ScoreAdd, EnemyType);
        }
        base.OnDead(killer);
    }
}
