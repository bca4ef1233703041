using UnityEngine;

/// <summary>
/// Flies the player's plane forward and turns it by device tilt or by the on-screen stick.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public bool Active;
    public bool Acceleration;
    public float AccelerationSensitivity;
    public float Speed = 50;
    public float TurnSpeed = 30;

    Vector3 level;
    Transform knob;

    void Start()
    {
        // The same saved settings that GameUI shows.
        Acceleration = PlayerPrefs.GetInt("acceleration") == 1;
        AccelerationSensitivity = PlayerPrefs.GetFloat("AccelerationSensitivity");
    }

    /// <summary>
    /// Takes the present device tilt as level.
    /// </summary>
    public void resetAccel()
    {
        level = Input.acceleration;
    }

    void Update()
    {
        if (!Active)
            return;

        Vector3 turn;
        if (Acceleration)
        {
            turn = (Input.acceleration - level) * AccelerationSensitivity;
        }
        else
        {
            if (!knob)
                knob = ((scrollFix)FindObjectOfType(typeof(scrollFix))).transform.GetChild(0);
            // The knob's offset from the stick's centre, in pixels.
            turn = knob.localPosition * 0.01f;
        }

        transform.Rotate(new Vector3(-turn.y, turn.x, 0) * TurnSpeed * Time.deltaTime);
        transform.position += transform.rotation * Vector3.forward * Speed * Time.deltaTime;
    }
}
