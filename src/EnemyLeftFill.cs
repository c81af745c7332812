/*
 * Widens a fill from 0.1 toward 5, 5% of the remaining gap per frame, and destroys it once wider
 * than 4.5. That takes 45 frames, as 4.9·0.95^45 < 0.5.
 */
using UnityEngine;

public class EnemyLeftFill : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0.1f, 1.55f, 1);
    }

    // Update is called once per frame
    void Update()
    {

        transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(5, transform.localScale.y, transform.localScale.z), 0.05f); // move a step towards the target size

        if (transform.localScale.x > 4.5f) // if bigger than the screen
        {
            Destroy(gameObject); // destroy LeftFill object
        }
    }
}
