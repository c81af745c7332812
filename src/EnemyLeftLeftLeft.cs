using UnityEngine;

public class EnemyLeftLeftLeft : MonoBehaviour {
	private GameObject enemySquare;

	private float posX,posY,posZ;
	private float timesSwiped; 
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	
	private Vector2 startPos;

	public GameObject enemySquareExplode;

	public GameObject enemyLeftFill;
	public GameObject enemyRightFill;

	public GameObject enemyLeftFillLose;
	public GameObject enemyRightFillLose;

	public GameObject enemyBottomFillLose;


	// Use this for initialization
	void Start () {
		enemySquare = gameObject;
		
		posX = enemySquare.transform.position.x;
		posY = enemySquare.transform.position.y;
		posZ = enemySquare.transform.position.z;
			
		posY = 0;
		enemySquare.transform.position = new Vector3(posX, posY, posZ);
		if (Input.touchCount > 0) startPos = Input.touches[0].position;
	}
	
// Update is called once per frame
	void Update () {
		if (posY >= -8.7f) {
				posY -= Gameplay.enemySpeed * .75f;
				enemySquare.transform.position = new Vector3(posX, posY, posZ);
		} else {
			
			Gameplay.enemiesPresent = 0; //MUST BE FIRST
			
			GameObject[] explodeBlock = GameObject.FindGameObjectsWithTag("EnemySquare");	
			
			Instantiate(enemyBottomFillLose, new Vector3 (0, -4.25f, 1),Quaternion.identity);
			
			
			for (int i=0; i < explodeBlock.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplode, explodeBlock[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			Destroy(enemySquare);
			
			
			AudioManager.Instance.PlayEnemyCrash();
			Gameplay.collided = true;
		}
		
		if (!Gameplay.gameOn) {
			
			GameObject[] explodeBlock = GameObject.FindGameObjectsWithTag("EnemySquare");	
			for (int i=0; i < explodeBlock.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplode, explodeBlock[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			AudioManager.Instance.PlayEnemyCrash();
			Destroy(enemySquare);
		}
		
		
		if (Input.touchCount > 0) {//touch
			
			Touch touch = Input.touches[0];
			
			
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;

			case TouchPhase.Ended:
			
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x,0,0)).magnitude;
				if (swipeDistHorizontal > minSwipeDistX) {
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0) {  //wrong direction 		
						Gameplay.collided = true;
						Instantiate(enemyRightFillLose, new Vector3 (-3.4f, 0, 0),Quaternion.identity);
										
				} else if (swipeValue < 0) { //correct direction					
					timesSwiped++;
					Instantiate(enemyLeftFill, new Vector3 (3.4f, 0, 0),Quaternion.identity);
					GameObject enemiesInLeft = GameObject.FindGameObjectWithTag ("EnemySquare");
					
					Instantiate(enemySquareExplode, enemiesInLeft.transform.position, Quaternion.identity);//explode block is position ad rotoation of AL LL LL BLOCKS
					AudioManager.Instance.PlayEnemyCrash();
					Destroy(enemiesInLeft);
					
						if(timesSwiped >= 3) {	//it took 1 swipe to go left 1 swipe for the 1st left 1 swipe for the 2nd left = 3 
						
						Destroy(enemySquare);
						AudioManager.Instance.PlayEnemyCrash();
						Gameplay.enemiesPresent = 0; //MUST BE FIRST
						

						Gameplay.playerScore += 1;
						AudioManager.Instance.PlayPoint();
						
						GameObject[] explodeBlock = GameObject.FindGameObjectsWithTag("EnemySquare");	
						for (int i=0; i < explodeBlock.Length; i++) {	//looping through loop and spawnin explosion for each one
							Instantiate(enemySquareExplode, explodeBlock[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
						}						
					}
				} // end of correct direction if
			} //end of horizontal swipe distance if check
		break; //end of touch phase ended
		} //end of touch phase switch
	} // end of touch count if
} //end OF UPDATE
	
	

} //end of class
