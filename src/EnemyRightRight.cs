using UnityEngine;

public class EnemyRightRight : MonoBehaviour {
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
				posY -= Gameplay.enemySpeed * .8f;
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
					if (swipeValue > 0) {  //right!			
					timesSwiped++;
					Instantiate(enemyRightFill, new Vector3 (-3.4f, 0, 0),Quaternion.identity);
					
					GameObject enemiesInRight = GameObject.FindGameObjectWithTag ("EnemySquare");
					
					Instantiate(enemySquareExplode, enemiesInRight.transform.position, Quaternion.identity);//explode block is position ad rotoation of AL LL LL BLOCKS
					AudioManager.Instance.PlayEnemyCrash();
					Destroy(enemiesInRight);
					
					if(timesSwiped >= 2) {	//1 swipe to go right 1 right for the 1 deep = 2
						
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
				} else if (swipeValue < 0) { //left swipe				
						
					Gameplay.collided = true;
					Instantiate(enemyLeftFillLose, new Vector3 (3.4f, 0, 0),Quaternion.identity);
					
				}
			}
		break; //end of touch phase ended
		} //end of touch phase switch
	} // end of touch count if
} //end OF UPDATE
	
}
