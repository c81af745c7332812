/*
 * A falling shape that must be swiped left twice. Each frame it moves down until it drops below
 * -8.7. At that point the round ends: the shared live-shape count is cleared, a bottom fill
 * appears, every active EnemySquare-tagged object explodes, and Gameplay.collided is set. A right
 * swipe also sets collided. Each left swipe removes one tagged piece, and the second one scores a
 * point and explodes the rest.
 */
using UnityEngine;

public class EnemyLeftLeft : MonoBehaviour
{
    private GameObject enemySquare;
    private float posX;
    private float posY;
    private float posZ;
    /// <summary>
    /// Counts correct left swipes; reaching 2 scores this shape.
    /// </summary>
    private float timesSwiped;

    public float minSwipeDistY;
    /// <summary>
    /// Least horizontal travel, in screen pixels, for a release to count as a swipe.
    /// </summary>
    public float minSwipeDistX;
    private Vector2 startPos;

    public GameObject enemySquareExplode;
    public GameObject enemyLeftFill;
    public GameObject enemyRightFill;
    public GameObject enemyLeftFillLose;
    public GameObject enemyRightFillLose;
    public GameObject enemyBottomFillLose;

    // Use this for initialization
    void Start()
    {
        enemySquare = gameObject;
        posX = enemySquare.transform.position.x;
        posY = enemySquare.transform.position.y;
        posZ = enemySquare.transform.position.z;
        // The shape always starts at y 0, whatever its spawn height. From then on posY is the
        // authority, written back to the transform each frame.
        posY = 0;
        enemySquare.transform.position = new Vector3(posX, posY, posZ);
        if (Input.touchCount > 0) startPos = Input.touches[0].position;
    }

    // Update is called once per frame
    void Update()
    {
        if (posY >= -8.7f) // if not offscreen...
        {
            // The step is per frame, not per second. With enemySpeed 0.1 it falls 0.08 per frame,
            // reaching -8.72 after 109 frames, so the bottom branch runs on frame 110.
            posY -= Gameplay.enemySpeed * 0.8f; // move enemySquare down
            enemySquare.transform.position = new Vector3(posX, posY, posZ); // Set new position on enemySquare
        }
        else // if shape hits the bottom...
        {
            Gameplay.enemiesPresent = 0;
            // Only active objects are found, and pieces of any shape carrying this tag are
            // included.
            GameObject[] slicedPieces = GameObject.FindGameObjectsWithTag("EnemySquare"); // Find slices
            Instantiate(enemyBottomFillLose, new Vector3(0, -4.25f, 1), Quaternion.identity); // Instantiate enemyBottomFillLose sprite
            for (int i = 0; i < slicedPieces.Length; i++)
            {
                Instantiate(enemySquareExplode, slicedPieces[i].transform.position, Quaternion.identity); // Instantiate enemySquareExplode sprite
            }
            Destroy(enemySquare); // Destroy enemySquare
            AudioManager.Instance.PlayEnemyCrash(); // Play sounds collision
            // Destroy takes effect at the end of the frame, so the rest of this Update, including
            // the touch handling, still runs.
            Gameplay.collided = true;
        }
        /*IF GAME OVER DESTROY THIS ENEMY*/
        if (Gameplay.gameOn == false)
        {
            // When the game is over, every instance explodes all tagged pieces. This happens each
            // frame until the instance is gone.
            GameObject[] slicedPieces = GameObject.FindGameObjectsWithTag("EnemySquare"); // Find slices
            for (int i = 0; i < slicedPieces.Length; i++)
            {
                Instantiate(enemySquareExplode, slicedPieces[i].transform.position, Quaternion.identity); // Instantiate enemySquareExplode sprite
            }
            AudioManager.Instance.PlayEnemyCrash(); // Play sounds collision
            Destroy(enemySquare); // Destroy enemySquare
        }

        /*TOUCH MECHANIC - START*/
        if (Input.touchCount > 0)
        /*GET TOUCH INFO*/
        {
            // Only the first touch is tracked; startPos is saved on Began and compared on Ended.
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                // Record initial touch position.
                case TouchPhase.Began:
                startPos = touch.position;
                break;
                // Determine direction by comparing the current touch position with the initial one
                case TouchPhase.Ended:
                // Only x is kept, so this equals the absolute horizontal travel and vertical
                // motion never matters.
                float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                if (swipeDistHorizontal > minSwipeDistX)
                {
                    float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                    if (swipeValue > 0)
                    {
                        Gameplay.collided = true;
                        // A right swipe is the wrong direction for this shape, so it signals a
                        // loss.
                        Instantiate(enemyRightFillLose, new Vector3(-3.4f, 0, 0), Quaternion.identity); // Instantiate enemyRightFillLose sprite
                    }
                    else if (swipeValue < 0)
                    {
                        timesSwiped++;
                        Instantiate(enemyLeftFill, new Vector3(3.4f, 0, 0), Quaternion.identity); // Instantiate enemyLeftFill sprite
                        // One tagged piece is removed per correct swipe.
                        GameObject slice = GameObject.FindGameObjectWithTag("EnemySquare");
                        Instantiate(enemySquareExplode, slice.transform.position, Quaternion.identity); // Instantiate enemySquareExplode sprite
                        AudioManager.Instance.PlayEnemyCrash(); // Play sounds collision
                        Destroy(slice);

                        // The first left swipe makes this 1 and only removes a piece. The second
                        // makes it 2: the shape is destroyed, a point is added, and all remaining
                        // tagged pieces explode.
                        if (timesSwiped >= 2)
                        {
                            Destroy(enemySquare); // Destroy enemySquare
                            AudioManager.Instance.PlayEnemyCrash(); // Play sounds collision
                            Gameplay.enemiesPresent = 0;
                            Gameplay.playerScore++;
                            AudioManager.Instance.PlayPoint(); // Play point sound
                            GameObject[] slicedPieces = GameObject.FindGameObjectsWithTag("EnemySquare"); // Find slices
                            for (int i2 = 0; i2 < slicedPieces.Length; i2++)
                            {
                                Instantiate(enemySquareExplode, slicedPieces[i2].transform.position, Quaternion.identity); // Instantiate enemySquareExplode sprite
                            }
                        }
                    }
                }
                break;
            }
        } /*TOUCH MECHANIC - END*/
    }
}
