/*
 * On Start, gives each active renderer here or below, except those on particle-system or trail
 * objects, the swap shader with an outline colour and thickness, working on per-renderer material
 * instances.
 */
using UnityEngine;

public class swapShader : MonoBehaviour {

	public Shader swap;
	public Color _color;
	public float _thickness;

	void Start () {
		
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		
		foreach(Renderer r in renderers) {
			if(!r.gameObject.GetComponent<ParticleSystem>() && !r.gameObject.GetComponent<TrailRenderer>()) {
				r.material.shader = swap;

				r.material.SetColor("_OutlineColor",_color);
							
				r.material.SetFloat("_Outline",_thickness);



			}
		}

	}
}
