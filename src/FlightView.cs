using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows its own view and each added cockpit camera one at a time, in turn.
/// </summary>
public class FlightView : MonoBehaviour
{
    List<GameObject> cameras = new List<GameObject>();
    int current;

    public void AddCamera(GameObject cam)
    {
        cameras.Add(cam);
        cam.SetActive(false);
    }

    public void SwitchCameras()
    {
        current = (current + 1) % (cameras.Count + 1);
        GetComponent<Camera>().enabled = current == 0;
        for (int i = 0; i < cameras.Count; i++)
            cameras[i].SetActive(current == i + 1);
    }
}
