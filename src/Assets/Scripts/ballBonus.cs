/*
 * Handles the ball's collisions and shows a floating score label for bonus hits. A wall contact
 * within an active bonus zone's radius spawns particles, adds the zone's multiplier to the score,
 * messages the controller object and starts a two-second label. Other wall hits only ask for a
 * wall sound. A floor hit after the first kick ends the bonus time and sets the game status. The
 * bonus zone and game controller data are read and written through static members of `bonusZones`
 * and `gameController`.
 */
using UnityEngine;

[System.Serializable]
public class ballBonus : MonoBehaviour {
	
	public GameObject						gameControllerObject;
	
	public float							showBonusTime;
	public Vector3							showBonusPosition;
	public int								showBonusScore;
	public GUIStyle							guiStyle1;
		
	public Transform[]						particles;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		
		// The label is drawn only while this countdown, set to 2 on a bonus hit, is positive.
		if(showBonusTime > 0)
		{
		
		// `OnGUI` runs for several events per frame, so the time is subtracted on Repaint only,
		// once per frame.
		if (Event.current.type == EventType.Repaint) showBonusTime -= Time.deltaTime;
		
		Vector3 screenPos = Camera.main.WorldToScreenPoint(showBonusPosition);
		
		// Drawing uses a 320x530 virtual canvas, so the fixed offsets below are in canvas units.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/320.0f, Screen.height/530.0f),new Vector2(0,0));

		Vector2 position;
		
		// Screen y grows upward and GUI y downward, hence the flip. For example, on a 640x1060
		// screen a point at (320, 530) maps to (160, 205) after the 60-unit lift.
		position = new Vector2(screenPos.x / Screen.width*320, (Screen.height - screenPos.y)/Screen.height*530 - 60);

		// On the right side the label is placed left of the point and right-aligned so it stays on
		// the canvas. For example, x = 200 becomes 90.
		if(position.x > 180) 
		{
			position.x = position.x - 110;
			guiStyle1.alignment = TextAnchor.UpperRight;
		}
		else 
		{
			position.x = position.x + 20;
			guiStyle1.alignment = TextAnchor.UpperLeft;
		}
		
		guiStyle1.fontSize = 25;
		// Alpha is `showBonusTime` / 2, so the label fades from opaque to clear over the two
		// seconds.
		guiStyle1.normal.textColor = new Color(1,1,1,showBonusTime/2);
		
		// The y value is `y` + 30 × `showBonusTime`, so the label starts 60 units lower and rises
		// to `y` as the time runs out.
		GUI.Label(new Rect(position.x, position.y-(-30 * showBonusTime), 90, 20), string.Empty + showBonusScore, guiStyle1);

		}
		
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.other.tag == "wall")
		{
			
			bool bonusZoneHit = false;
				
			for(var i = 0; i < bonusZones.activeBonusZones.length; i++)
			{
				// The test ignores z and counts a contact as inside when its distance from the
				// zone centre is at most the zone size.
				if(Vector3.Distance(
					new Vector3(bonusZones.bonusZonesPosition[(int)bonusZones.activeBonusZones[i]].x, bonusZones.bonusZonesPosition[(int)bonusZones.activeBonusZones[i]].y ,0),
					new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y, 0)) <= bonusZones.bonusZonesSize[(int)bonusZones.activeBonusZones[i]])
				{
					
					
					showBonusPosition = bonusZones.bonusZonesPosition[(int)bonusZones.activeBonusZones[i]];
					showBonusTime = 2;
					showBonusScore = (int)bonusZones.bonusMultiplier;
					// The particle prefab depends on `bonusStatus`: below 14 uses index 0, 14 to
					// 27 uses index 1, and 28 or more uses index 2.
					if(bonusZones.bonusStatus < 14) Instantiate(particles[0], transform.position, transform.localRotation);
					if(bonusZones.bonusStatus >= 14 && bonusZones.bonusStatus < 28) Instantiate(particles[1], transform.position, transform.localRotation);
					if(bonusZones.bonusStatus >= 28) Instantiate(particles[2], transform.position, transform.localRotation);
					
				gameControllerObject.SendMessage("hitBonusZone", bonusZones.activeBonusZones[i]);
				gameControllerObject.SendMessage("playHitBonusZoneSound");
				gameController.score = (int)(gameController.score + bonusZones.bonusMultiplier);
					
				bonusZoneHit = true;
				// Only the first matching zone scores for a contact.
				break;					
				}
				
				
			}
			
			if(bonusZoneHit == false) gameControllerObject.SendMessage("playHitWallSound");
		}
		
		
	if(collision.other.tag == "floor")
	{
		if(gameController.firstKick)
		{
			gameControllerObject.SendMessage("stopVivaLoopSound");
			gameControllerObject.SendMessage("playPitoSound");
		
		   bonusZones.bonusTimeLeft = 0;
		   gameController.gameStatus = 22;
		}
		else if(gameController.gameStatus == 1) gameControllerObject.SendMessage("playHitWallSound");
	}
		
	
	}

	void OnCollisionStay (Collision collision)
	{
		if(collision.other.tag == "wall")
		{
			
			// While the ball rests on a wall, it gets a small impulse each frame toward x = 0.
			if(transform.position.x < 0)rigidbody.AddForce(new Vector3(0.5f, 0,0) * Time.deltaTime, ForceMode.Impulse);
			else rigidbody.AddForce(new Vector3(-0.5f, 0,0) * Time.deltaTime, ForceMode.Impulse);
			
		}
	}
	
	public void Main ()
	{
	}
}
