/*
 * Drives a top-down radar. Each frame the compass image turns with the player's yaw, and each
 * point shows the x/z offset of the "Enemy"-tagged object at the same index, while unused points
 * are moved aside. The enemy list is fetched again every 0.3 seconds.
 */
using UnityEngine;

public class RadarSystemMy : MonoBehaviour {
	public GameObject imageCompass;
	Transform player;
	public GameObject[] imageCompassPoints;
	float refreshTime = 0.3f;
	public GameObject[] enemylist;

	void Start () {
		player = GameObject.Find("Fighter_v2").transform;
		updateEnemyList ();
	}
	
	// Update is called once per frame
	void Update () {
		if (imageCompass.transform != null)
		{
			imageCompass.transform.localRotation = Quaternion.Euler(0, 0, player.eulerAngles.y);
		}
	    
		
		for(int i = 0; i < (imageCompassPoints.Length); i++)
		{
			if(i < enemylist.Length && enemylist[i]!=null){
				
				float distX = (player.transform.position.x - enemylist[i].transform.position.x);
				
				float distY = (player.transform.position.z - enemylist[i].transform.position.z);
				
				float dist = Mathf.Sqrt(distX * distX + distY * distY);

				imageCompassPoints[i].transform.localScale = new Vector3(1,1,1);
				// A dot's radius is dist × 0.05, capped at 100: beyond 2000 units both the offset
				// and the scale shrink by 2000/dist, so an enemy 4000 away sits at radius 100 at
				// half size.
				if(dist < 2000)
					imageCompassPoints[i].transform.localPosition = new Vector2(-distX,-distY) * 0.05f;
				else{
					imageCompassPoints[i].transform.localPosition = new Vector2(-distX,-distY) * 0.05f * (2000/dist);
					imageCompassPoints[i].transform.localScale = new Vector3((2000/dist),(2000/dist),1);
				}
			}else{
				
				// Points with no enemy are parked at (200,200), outside that 100 radius.
				imageCompassPoints[i].transform.localPosition = new Vector2(200,200);
				
			}
		}
			

		
		if (refreshTime > 0)
			refreshTime -= Time.deltaTime;
		else {
			refreshTime = 0.3f;
			updateEnemyList ();

		}
	}
	
	public void updateEnemyList ()
	{
		
		enemylist = GameObject.FindGameObjectsWithTag("Enemy");

	}
}
