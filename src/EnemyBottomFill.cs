/*
 * Grows a fill from zero size toward scale (2,5,1), covering 5% of the remaining gap each frame,
 * and stops once its height reaches 4.5. From 0 the height needs 45 frames, since 5·0.95^45 ≈ 0.5.
 */
using UnityEngine;

public class EnemyBottomFill : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0, 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
    
        if (transform.localScale.y < 4.5f) // if not bigger than the screen
        {
            // move a step towards the target size
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(2,5,1), 0.05f);
        }
    }
}
