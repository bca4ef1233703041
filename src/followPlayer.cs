using UnityEngine;

public class followPlayer : MonoBehaviour {
	
	Transform player;

	void Start () {
	
		player = GameObject.Find ("Fighter_v2").transform;
	
	}

	// Update is called once per frame
	void Update () {
		if (player != null)
		{
			transform.position = new Vector3(player.position.x, 0, player.position.z);
		}
	}
}
