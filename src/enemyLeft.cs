/*
 * A falling enemy cleared only by a swipe toward smaller screen x. That swipe destroys it, scores
 * a point and spawns a win fill at x=3.4. A long enough swipe the other way sets Gameplay.collided
 * and spawns a lose fill at x=-3.4. Falling below y=-3.7 also sets collided, with an explosion and
 * a bottom fill where it landed. Falling and swipe measurement work as in enemyDont.
 */
using UnityEngine;

public class enemyLeft : MonoBehaviour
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
            posY = posY - Gameplay.enemySpeed;
            enemySquare.transform.position = new Vector3(posX, posY, posZ);
		}
        else
        {
            // Every exit path clears Gameplay.enemiesPresent, whether the enemy reached the bottom
            // or was swiped correctly.
            Gameplay.enemiesPresent = 0.0f;
            Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
            Instantiate(enemyBottomFillLose, enemySquare.transform.position, Quaternion.identity);
            Destroy(enemySquare);
            AudioManager.Instance.PlayEnemyCrash();
            Gameplay.collided = true;
        }
		// Game over removes the enemy with an explosion but changes neither the score nor
		// collided.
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
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

			        // Swipes no longer than minSwipeDistX are ignored, and the enemy keeps
			        // falling.
			        if (swipeDistHorizontal > minSwipeDistX)
					{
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
							Destroy(enemySquare);
                            AudioManager.Instance.PlayEnemyCrash();
							Gameplay.enemiesPresent = 0.0f;
							Gameplay.playerScore += 1;
							AudioManager.Instance.PlayPoint();
							// Destroy takes effect at the end of the frame, so the object's
							// position is still readable for the explosion below.
                     		Instantiate(enemySquareExplode, enemySquare.transform.position, Quaternion.identity);
                     		Instantiate(enemyLeftFill, new Vector3(3.4f, 0, 0), Quaternion.identity);
						}
					}
					
					break;
			}
		}
    }

}
