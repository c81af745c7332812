/*
 * Plays a sprite sequence by showing one sprite per changeNow seconds. After the last sprite it
 * sets GifSequence.newBanner and destroys itself, so GifSequence spawns the next banner. It also
 * destroys itself whenever GifSequence.visible is false.
 */
using UnityEngine;

public class GifSequence01 : MonoBehaviour {


	public SpriteRenderer gif;
    public Sprite[] gifTextures;
	public float changeNow = 0.035f;
	private float change;
	private int current;

	public float game;

	// Use this for initialization
	void Start () {
        GifSequence.bannerGame = game;

    }

    // Update is called once per frame
    void Update () {



        gif.sprite = gifTextures[current];

        // The timer resets to 0 rather than carrying the overshoot, so each sprite lasts at least
        // changeNow seconds, rounded up to whole frames.
        change += Time.deltaTime;

        // wait for next change
        if (change > changeNow)
        {
                current++;
            // reset wait time
            change = 0;
        }
        if (current == gifTextures.Length)
        {
            GifSequence.newBanner = true;
                Destroy(gameObject);
        }

        if (!GifSequence.visible)
        {
            Destroy(gameObject);
        }
    }
}
