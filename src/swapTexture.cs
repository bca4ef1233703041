/*
 * Applies the jet paint chosen in the selectedtexture pref. setTexture runs on Start and whenever
 * mainMenu selects a paint; it picks swap0, swap1 or swap2, assigning element 0 to f16 and ww2
 * materials and element 1 to f16_060 materials in child renderers. In the mainmenu scene, the
 * parent also spins one degree per frame.
 */
using UnityEngine;

public class swapTexture : MonoBehaviour {

	public Texture[] swap0;
	public Texture[] swap1;
	public Texture[] swap2;

	public bool upgraded0;

	public bool upgraded1;

	public bool upgraded2;
	
	void Start ()
	{
		setTexture();

	}

	void Update ()
	{

		if(Application.loadedLevelName == "mainmenu")
			this.transform.parent.transform.Rotate(new Vector3(0,1,0));

	}


	public void setTexture()
	{
		upgraded0 = false;
		upgraded1 = false;
		upgraded2 = false;
		
		// Values other than 0–2 leave all flags false, so no texture changes.
		switch(PlayerPrefs.GetInt("selectedtexture"))
		{
			
		case 0:
			upgraded0 = true;
			
			break;
		case 1:
			upgraded1 = true;
			
			break;
		case 2:
			upgraded2 = true;
			
			break;
		}

		if(upgraded0)
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			
			foreach(Renderer r in renderers) {
				
				// Matches on runtime instance names: reading r.material clones the shared
				// material, which appends " (Instance)" to its name.
				if((r.material.name == "f16 (Instance)")||(r.material.name == "ww2 (Instance)"))
					r.material.mainTexture = swap0[0];
				
				if(r.material.name == "f16_060 (Instance)")
					r.material.mainTexture = swap0[1];
			}
		}


		if(upgraded1)
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			
			foreach(Renderer r in renderers) {
				
				if((r.material.name == "f16 (Instance)")||(r.material.name == "ww2 (Instance)"))
					r.material.mainTexture = swap1[0];
				
				if(r.material.name == "f16_060 (Instance)")
					r.material.mainTexture = swap1[1];
			}
		}

		if(upgraded2)
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			
			foreach(Renderer r in renderers) {
				
				if((r.material.name == "f16 (Instance)")||(r.material.name == "ww2 (Instance)"))
					r.material.mainTexture = swap2[0];
				
				if(r.material.name == "f16_060 (Instance)")
					r.material.mainTexture = swap2[1];
			}
		}

	}
}
