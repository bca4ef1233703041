/*
 * When the player dies, it tells GameManager the game is over and then runs the base death
 * handling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerDead : FlightOnDead
{

    // Use this for initialization
    void Start()
    {

    }

    public override void OnDead(GameObject killer)
    {
        GameManager g = (GameManager)FindObjectOfType(typeof(GameManager));
        g.GameOver();


        base.OnDead(killer);
    }
}
