/*
 * Keeps this object fully opaque for two seconds. It then lowers the material alpha by
 * deltaTime/10 each frame, so the fade from 1 to 0 takes about ten more seconds. The object is
 * destroyed once Gameplay.gameOn turns false.
 */
using UnityEngine;

public class SwipeFadeAfterTime : MonoBehaviour
{
	public GameObject border;
	private bool goDown;
	private float timer = 0;
	private float howLong = 2, speed = 10;
	private Color color;

    // Use this for initialization
    void Start()
    {
		border = this.gameObject;
		color = border.renderer.material.color;
		color.a = 1;
    }
	void Update()
	{

		if (!Gameplay.gameOn)
		{
			Destroy(border);
		}
		
		timer += Time.deltaTime;

		border.renderer.material.color = color;

		if (timer >= howLong)
		{
			goDown = true;
		}
		if (goDown)
		{
			color.a -= Time.deltaTime / speed;
		}
	}
}
