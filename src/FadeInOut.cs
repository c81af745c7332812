/*
 * Pulses its material's alpha between about 0.5 and 1 at 0.2 per second, starting downward from
 * opaque.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour {
	public GameObject border;
	private Color color;
	private bool goDown = true;
	private bool goUp;
	
	
	
	// Use this for initialization
	void Start () {
		border = gameObject;
		color = border.renderer.material.color;
		color.a = 1;
	}
	
	// Update is called once per frame
	void Update () {
		border.renderer.material.color = color;
			// Flips direction at each bound; alpha can overshoot by one frame's step.
			if (color.a <= .5f) {
				goDown = false;
				goUp = true;
			}
			if (color.a >= 1) {
				goUp = false;
				goDown = true;
			}
			if (goDown)
				color.a-= Time.deltaTime / 5;
			if (goUp)
				color.a+= Time.deltaTime / 5;
	}
}
