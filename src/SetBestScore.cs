/*
 * Copies the saved best score into a text mesh every frame, so any change to SaveManager.bestScore
 * shows on the next frame.
 */
using UnityEngine;

public class SetBestScore : MonoBehaviour
{

    public TextMesh bestScoreText;

    // Use this for initialization
    void Start () {


    }
	
	// Update is called once per frame
	void Update () {
        bestScoreText.text = SaveManager.bestScore.ToString();
    }


}
