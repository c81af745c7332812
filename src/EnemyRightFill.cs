using UnityEngine;

public class EnemyRightFill : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(.1f, 1.55f, 1);
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(5, transform.localScale.y, transform.localScale.z), .05f);
		
		if (transform.localScale.x > 4.5f)
			Destroy(gameObject);
	}
}
