using UnityEngine;

public class EnemyRightLeft : MonoBehaviour {
	private GameObject enemySquare;
	
	private float posX,posY,posZ;
	private float swipeLeft; private float swipeRight;
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	
	private Vector2 startPos;

	public GameObject enemySquareExplodeL;
	public GameObject enemySquareExplodeR;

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
				posY -= Gameplay.enemySpeed * .8f;
				enemySquare.transform.position = new Vector3(posX, posY, posZ);
		} else {
			
			Gameplay.enemiesPresent = 0; //MUST BE FIRST
			
			GameObject[] explodeBlockL = GameObject.FindGameObjectsWithTag("EnemySquareL");	
			
			Instantiate(enemyBottomFillLose, new Vector3 (0, -4.25f, 1),Quaternion.identity);
			
			
			for (int i=0; i < explodeBlockL.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeL, explodeBlockL[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			Destroy(enemySquare);
			
			GameObject[] explodeBlockR = GameObject.FindGameObjectsWithTag("EnemySquareR");	
			for (int i=0; i < explodeBlockR.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeR, explodeBlockR[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			Destroy(enemySquare);
			
			AudioManager.Instance.PlayEnemyCrash();
			Gameplay.collided = true;
		}
		
		if (!Gameplay.gameOn) {
			GameObject[] explodeBlockL = GameObject.FindGameObjectsWithTag("EnemySquareL");	
			for (int i=0; i < explodeBlockL.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeL, explodeBlockL[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			
			GameObject[] explodeBlockR = GameObject.FindGameObjectsWithTag("EnemySquareR");	
			for (int i=0; i < explodeBlockR.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeR, explodeBlockR[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			Destroy(enemySquare);
			AudioManager.Instance.PlayEnemyCrash();
			Destroy(enemySquare);
		}
		
		if (swipeLeft == 1 && swipeRight == 1) {
			
			Destroy(enemySquare);
			AudioManager.Instance.PlayEnemyCrash();
			Gameplay.enemiesPresent = 0; //MUST BE FIRST
			

			Gameplay.playerScore += 1;
			AudioManager.Instance.PlayPoint();
			
			GameObject[] explodeBlockL = GameObject.FindGameObjectsWithTag("EnemySquareL");	
			for (int i=0; i < explodeBlockL.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeL, explodeBlockL[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
			GameObject[] explodeBlockR = GameObject.FindGameObjectsWithTag("EnemySquareR");	
			for (int i=0; i < explodeBlockR.Length; i++) {	//looping through loop and spawnin explosion for each one
				Instantiate(enemySquareExplodeR, explodeBlockR[i].transform.position, Quaternion.identity); //explode block is position ad rotoation of AL LL LL BLOCKS
			}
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
					if (swipeValue > 0) {  //right swipe 	
						if (swipeRight < 1) {		
						swipeRight += 1;
						
						Instantiate(enemyRightFill, new Vector3 (-3.4f, 0, 0),Quaternion.identity);
						GameObject enemiesInRS = GameObject.FindGameObjectWithTag ("EnemySquareR");						
	
	Instantiate(enemySquareExplodeR, enemiesInRS.transform.position, Quaternion.identity); //explode block is position ad rotoation of enemy deep blocks
	AudioManager.Instance.PlayEnemyCrash();
	Destroy(enemiesInRS);
						} else {
	Gameplay.collided = true;
	Instantiate(enemyRightFillLose, new Vector3 (-3.4f, 0, 0),Quaternion.identity);}
						
				} else if (swipeValue < 0) { //left swipe					
						
					if (swipeLeft < 1) {
	swipeLeft += 1;
	Instantiate(enemyLeftFill, new Vector3 (3.4f, 0, 0),Quaternion.identity);
		
	GameObject enemiesInLS = GameObject.FindGameObjectWithTag ("EnemySquareL");
	
	Instantiate(enemySquareExplodeL, enemiesInLS.transform.position, Quaternion.identity);//explode block is position ad rotoation of enemy deep blocks
	AudioManager.Instance.PlayEnemyCrash();
	Destroy(enemiesInLS);
					} else {
	Gameplay.collided = true;
	Instantiate(enemyLeftFillLose, new Vector3 (3.4f, 0, 0),Quaternion.identity);}
					
					
					
				}// end of left swipe check
			}//end of horizontal swipe dist check 
		break; //end of touch phase ended
		} //end of touch phase switch
	} // end of touch count if
} //end OF UPDATE
	

} //end of class
