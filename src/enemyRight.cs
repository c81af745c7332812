/*
 * The mirror of enemyLeft, cleared by a swipe toward larger screen x. That swipe scores a point
 * and spawns a win fill at x=-3.4. A swipe toward smaller x sets Gameplay.collided and spawns a
 * lose fill at x=3.4. Passing below y=-3.7 explodes it, drops a bottom fill and sets collided.
 * Game over removes it with an explosion and no score change. Example: a touch from x 300 to 500
 * clears it if 200 exceeds minSwipeDistX.
 */
using UnityEngine;

public class enemyRight : MonoBehaviour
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
        // Wherever it was spawned, it starts falling from y=5, keeping only its x and z.
        posY = 5f;
        enemySquare.transform.position = new Vector3(posX, posY, posZ);
        if (Input.touchCount > 0) startPos = Input.touches[0].position;
    }

    void Update()
    {
        if (posY >= -3.7f)
        {
            // With an enemySpeed of 0.5 it moves for 18 frames, from 5 down to -4.0, and the
            // bottom branch runs on the 19th.
            posY = posY - Gameplay.enemySpeed;
            enemySquare.transform.position = new Vector3(posX, posY, posZ);
		}
		else
		{
			Gameplay.enemiesPresent = 0.0f;
			Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
            Instantiate (enemyBottomFillLose, enemySquare.transform.position, Quaternion.identity);
            Destroy(enemySquare);
            AudioManager.Instance.PlayEnemyCrash();
            Gameplay.collided = true;
		}

        if (!Gameplay.gameOn)
        {
            Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
            Destroy(enemySquare);
            AudioManager.Instance.PlayEnemyCrash();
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
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

			        if (swipeDistHorizontal > minSwipeDistX)
					{
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

						if (swipeValue > 0) // left
						{
                            // move left
							Destroy(enemySquare);
							// Score, sound and explosion happen in the frame the destroy is
							// queued; since Destroy is deferred to the end of the frame, its
							// position is still readable.
							Gameplay.enemiesPresent = 0.0f;
							Gameplay.playerScore += 1;
							AudioManager.Instance.PlayPoint();
                            AudioManager.Instance.PlayEnemyCrash();
                            Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
                            Instantiate(enemyRightFill, new Vector3(-3.4f, 0, 0), Quaternion.identity);
                        }

						else if (swipeValue < 0) // right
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
