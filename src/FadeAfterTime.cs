/*
 * Keeps its material opaque for howLong seconds, then fades alpha by deltaTime/speed per frame.
 */
using UnityEngine;

public class FadeAfterTime : MonoBehaviour {
	public GameObject border;
	private Color color;
	private bool goDown = false;
	private float timer;
	public float howLong;
	
	public float speed = 1;
	
	// Use this for initialization
	void Start () {
		border = gameObject;
		color = border.renderer.material.color;
		color.a = 1;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Assigned before the alpha change, so each fade step shows a frame later.
		border.renderer.material.color = color;
		
		if (timer >= howLong) {
			goDown = true;
		}
		
		if (goDown)
		color.a-= Time.deltaTime / speed;
	}
}
