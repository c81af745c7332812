/*
 * Grows like the plain left fill but is never destroyed, so after a loss it stays at a width of
 * about 4.5.
 */
using UnityEngine;

public class EnemyLeftFillLose : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0.1f, 1.55f, 1);
    }

    // Update is called once per frame
    void Update()
    {

        if (transform.localScale.x < 4.5f) // if not bigger than the screen...
        {
            // move a step towards the target size...
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(5, transform.localScale.y, transform.localScale.z), 0.05f);
        }
    }
}
