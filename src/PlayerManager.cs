/*
 * Links the player's aircraft to the shared camera view. Awake caches the Indicator and
 * PlayerController, which the required components guarantee exist. Start then registers each
 * non-null cockpit camera from the Indicator with FlightView so the view can switch to it.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerDead))]
[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(Indicator))]
public class PlayerManager : MonoBehaviour
{

    [HideInInspector]
    public PlayerController PlayerControl;
    [HideInInspector]
    public Indicator Indicate;
    // Use this for initialization
    void Awake()
    {
        Indicate = GetComponent<Indicator>();
        PlayerControl = GetComponent<PlayerController>();
    }
    void Start()
    {
        FlightView view = (FlightView)FindObjectOfType(typeof(FlightView));

        if (Indicate.CockpitCamera.Length > 0)
        {
            for (int i = 0; i < Indicate.CockpitCamera.Length; i++)
            {
                if (Indicate.CockpitCamera[i] != null)
                {
                    view.AddCamera(Indicate.CockpitCamera[i].gameObject);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
