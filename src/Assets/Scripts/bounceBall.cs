/*
 * Lets a left click kick the ball during unpaused play: a camera ray hitting a "ball" object
 * resets its velocity, applies an impulse and credits score and bonus bounces.
 */
using UnityEngine;

[System.Serializable]
public class bounceBall : MonoBehaviour {
	
	public GameObject gameControllerObject;

	public void Start () {

	}
	
	public void Update () {
	
	}
	
	public void LateUpdate () {
		if (Input.GetMouseButtonDown(0) && gameController.gamePaused == false && gameController.gameStatus == 1 ) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.tag == "ball") {     
					hit.transform.rigidbody.velocity = new Vector3(0,0,0);
					// The sideways push is ball x minus click x, so a click left of centre sends
					// it right.
					hit.transform.rigidbody.AddForce((new Vector3(hit.transform.position.x,1,0)-new Vector3(hit.point.x,0,0))  * 7, ForceMode.Impulse);
					gameController.score += 1 ;
					gameController.firstKick = true;
					bonusZones.ballBounces +=1;
					SendMessage ("playKickBallSound");
				}
			}
		}
	}
}
