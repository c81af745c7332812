/*
 * A falling enemy that must not be swiped. It starts at y=5 and drops by Gameplay.enemySpeed each
 * frame, and if it passes below y=-3.7 untouched, the player gains a point. Any horizontal swipe
 * longer than minSwipeDistX sets Gameplay.collided and spawns a lose fill on the side the finger
 * started from. Every enemy reads the first touch on its own, so with several enemies alive each
 * one judges the same swipe.
 */
using UnityEngine;

public class enemyDont : MonoBehaviour
{
    private GameObject enemySquare;
    public GameObject enemySquareExplode;
    public GameObject enemyLeftFill;
    public GameObject enemyRightFill;
    public GameObject enemyLeftFillLose;
    public GameObject enemyRightFillLose;
    public GameObject enemyBottomFillLose;
    float posX;
    float posY;
    float posZ;
    public float minSwipeDistY;
    public float minSwipeDistX;
    private Vector2 startPos;

    // Use this for initialization
    void Start()
    {
        enemySquare = this.gameObject;
        posX = enemySquare.transform.position.x;
        posY = enemySquare.transform.position.y;
        posZ = enemySquare.transform.position.z;

        posY = 5f;
        enemySquare.transform.position = new Vector3(posX, posY, posZ);
        if (Input.touchCount > 0) startPos = Input.touches[0].position;
    }
    void Update()
    {
		if (posY >= -3.7f)
		{
			// The drop is per frame, not scaled by Time.deltaTime, so fall speed follows the frame
			// rate.
			posY = posY - Gameplay.enemySpeed;
            enemySquare.transform.position = new Vector3(posX, posY, posZ);

            if (posY < 0)
            {
                // Below y=0 it moves 5% of the way to zero scale each frame, e.g. 1, 0.95, 0.9025.
                // It snaps to 0 once x is under 0.03, and the trail shortens alongside.
                enemySquare.transform.localScale = Vector3.Lerp(enemySquare.transform.localScale, new Vector3(0, 0, enemySquare.transform.localScale.z), 0.05f);
                enemySquare.GetComponent<TrailRenderer>().time -= 0.015f;
                enemySquare.GetComponent<TrailRenderer>().startWidth -= 0.03f;

                if (enemySquare.transform.localScale.x < 0.03f)
                {
                    enemySquare.transform.localScale = new Vector3(0, 0, 0);
                }

            }
		}
		else
		{
			Gameplay.playerScore += 1;
			AudioManager.Instance.PlayPoint();
			
			Gameplay.enemiesPresent = 0.0f;
			Destroy(enemySquare);
		}

		if (!Gameplay.gameOn)
		{
			Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
			AudioManager.Instance.PlayEnemyCrash();
			Destroy(enemySquare);
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];

			switch (touch.phase)
			{
				case TouchPhase.Began:
					startPos = touch.position;
					break;

				case TouchPhase.Ended:
                    // Only x is kept, so this is the absolute horizontal distance; a start x of
                    // 100 and an end x of 40 give 60.
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                    if (swipeDistHorizontal > minSwipeDistX)
                    {
                        // The sign is +1 when the touch ended at a larger screen x than it began,
                        // which lies toward the right edge.
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                        if (swipeValue > 0)  // left
                        {
                            // move left
                            Gameplay.collided = true;
                            Instantiate(enemyRightFillLose, new Vector3(-3.4f, 0, 0), Quaternion.identity);
                        }

                        else if (swipeValue < 0)  // right
                        {
                            // move right
                            Gameplay.collided = true;
                            Instantiate(enemyLeftFillLose, new Vector3(3.4f, 0, 0), Quaternion.identity);
                        }

                    }

                    break;
			}
		}
    }

}
