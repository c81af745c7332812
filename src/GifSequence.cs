/*
 * Keeps one animated banner on screen. It spawns one at start, then spawns another whenever a
 * running GifSequence01 sets the shared newBanner flag after its last frame. Clearing visible
 * makes running banners destroy themselves.
 */
using UnityEngine;

public class GifSequence : MonoBehaviour {

    public GameObject[] gameBanner;
    public GameObject promoGameBanner;
    public static bool visible =  true;
    public static float bannerGame;
    public static bool newBanner;
	// Use this for initialization
	void Start () {


        // Shows the promo banner while showPromo is below 2 and counts each showing, so from 0 it
        // appears twice before random banners take over.
        if (SaveManager.showPromo >= 2) {
            Instantiate(gameBanner[Random.Range(0, gameBanner.Length)], transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(promoGameBanner, transform.position, Quaternion.identity);
            SaveManager.showPromo++;
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        if (newBanner)
        {
            Instantiate(gameBanner[Random.Range(0, gameBanner.Length)], transform.position, Quaternion.identity);
            // Clearing the flag at once keeps each finished banner to exactly one replacement.
            newBanner = false;
        }


    }
}
