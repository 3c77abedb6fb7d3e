/*
 * Runs the timed bonus-zone chain. Each call to hitBonusZone hides the open zones, raises
 * bonusStatus and the multiplier, and opens a new random set of zones chosen from the pattern
 * table. Update counts the bonus timer down, shrinks and slides each open zone and its shadow, and
 * ends the chain when time runs out. Three ball bounces with no bonus running start a new chain at
 * status 0. Most state is static and shared with other scripts; bounceBall raises ballBounces.
 * defineBonusZones must run before any zone is shown, since it fills the cached sizes, positions
 * and patterns.
 */
using UnityEngine;

[System.Serializable]
public class bonusZones : MonoBehaviour
{
	public Transform[] bonusZonesTransforms;
	static public float[] bonusZonesSize;
	static public Vector3[]	bonusZonesPosition;
	static public UnityScript.Lang.Array activeBonusZones = new UnityScript.Lang.Array();
	/// <summary>
	/// -1 means no bonus is running; each hit raises it by one, and it indexes bonusZonesPatterns.
	/// </summary>
	static public int bonusStatus = -1;
	static public int ballBounces;
	/// <summary>
	/// Each entry is {first zone index, range size, zones to open}; defineBonusZones fills 42 of
	/// them.
	/// </summary>
	UnityScript.Lang.Array bonusZonesPatterns = new UnityScript.Lang.Array();
	static public float bonusMultiplier;
	float bonusTime = 6;
	static public float bonusTimeLeft;
	/// <summary>
	/// Opening progress of the zone height: it rises from 0 to 1 while opening, is set to 2 once
	/// fully open so the height stops being rewritten, and falls back to 0 in the last 0.25 s.
	/// </summary>
	float bonusShadowTimeOpen;
	public Transform[] bonusShadowTransforms;
	static public Vector3[]	bonusShadowPosition;	
	int bonusStringsIndex;
	float bonusStringsTimeLeft;
	
	public Material wallsMaterial;
	public GUIStyle guiStyle1;
	 
	public void Start() {
	wallsMaterial.color = new Color(15/255f, 15/255f, 15/255f, 1);
	defineBonusZones();
	}
	
	public void OnGUI () {
		if (bonusStringsTimeLeft<=0) return;
		// OnGUI runs several times per frame, so the fade only ticks on Repaint; alpha equals the
		// time left, so the text stays fully opaque until under 1 s remains.
		if (Event.current.type == EventType.Repaint) bonusStringsTimeLeft-= Time.deltaTime;
		GUIUtility.ScaleAroundPivot (new Vector2 (Screen.width/320f, Screen.height/530f), new Vector2 (0,0));
		guiStyle1.alignment = TextAnchor.LowerCenter;
		guiStyle1.fontSize = 30;
		guiStyle1.normal.textColor = new Color(0, 0, 0, bonusStringsTimeLeft);
		// A black copy is drawn first and a white copy one unit lower right, giving a drop shadow
		// in the 320 by 530 design space.
		GUI.Label (new Rect (0, 490, 320, 10), gameController.bonusStrings[bonusStringsIndex], guiStyle1);
		guiStyle1.normal.textColor = new Color(1, 1, 1, bonusStringsTimeLeft);
		GUI.Label (new Rect (1, 491, 320, 10), gameController.bonusStrings[bonusStringsIndex], guiStyle1);
	}
	
	public void Update () {
		if (bonusTimeLeft > 0) {
			// The timer runs only while gameStatus is 1.
			if (gameController.gameStatus == 1 ) bonusTimeLeft-= Time.deltaTime;
			if (bonusTimeLeft<0) {//bonus time is over.
				SendMessage ("stopVivaLoopSound");
				bonusStatus = -1;
				// Iterates backwards because hideBonusZone removes entries from the list.
				for (int i = activeBonusZones.length-1; i >= 0; i--) hideBonusZone ((int)activeBonusZones[i]);
				bonusMultiplier = 1 ;
				wallsMaterial.color = new Color(15/255f, 15/255f, 15/255f, 1);
			}
			else {
				// Closing: a fully open value of 2 is dropped to 1 so the height shrinks at 4 per
				// second.
				if (bonusTimeLeft < 0.25f) { 
					if (bonusShadowTimeOpen == 2) {bonusShadowTimeOpen = 1;}
					bonusShadowTimeOpen-= 4*Time.deltaTime;
					if (bonusShadowTimeOpen<0) {bonusShadowTimeOpen=0;}
				}
				else if (bonusShadowTimeOpen<1) {
					bonusShadowTimeOpen+= 3*Time.deltaTime;
					if (bonusShadowTimeOpen>1) {bonusShadowTimeOpen=1;}
				}
				for (int i = 0; i < activeBonusZones.length; i++) {
					int zoneIndex = (int)activeBonusZones[i];
					Vector3 zoneScale = bonusZonesTransforms[zoneIndex].localScale;
					// With 3 s left of 6, the width becomes 0.5 and the shadow shifts (1-0.5)/2 =
					// 0.25 outward on its own side of x = 0, following the shrinking edge.
					zoneScale.x = bonusTimeLeft/bonusTime;
					bonusZonesTransforms[zoneIndex].localScale = zoneScale;
					Vector3 shadowPosition = bonusShadowTransforms[zoneIndex].position;
					if (bonusShadowTransforms[zoneIndex].position.x>0) {
					print (bonusTimeLeft / bonusTime);
						shadowPosition.x = bonusShadowPosition[zoneIndex].x + (1-(bonusTimeLeft / bonusTime))/2;
					}
					else {
						shadowPosition.x = bonusShadowPosition[zoneIndex].x - (1-(bonusTimeLeft / bonusTime))/2;
					}
					bonusShadowTransforms[zoneIndex].position = shadowPosition;
					// When the value reaches exactly 1, it becomes 2, so later frames skip this
					// block until closing starts.
					if (bonusShadowTimeOpen <= 1) {
						zoneScale = bonusZonesTransforms[zoneIndex].localScale;
						zoneScale.y = bonusZonesSize[zoneIndex]*2*bonusShadowTimeOpen;
						bonusZonesTransforms[zoneIndex].localScale = zoneScale;
						Vector3 shadowScale = bonusShadowTransforms[zoneIndex].localScale;
						shadowScale.y = bonusZonesSize[zoneIndex]*2*bonusShadowTimeOpen;
						bonusShadowTransforms[zoneIndex].localScale = shadowScale;
						if (bonusShadowTimeOpen == 1) {bonusShadowTimeOpen=2;}
					}
				}
			}
			// Bounces count only while no bonus timer runs.
			ballBounces = 0;
		}
	
		// hitBonusZone moves the status to 0 and the timer to 6, and the multiplier is then forced
		// to 2. The positive timer clears ballBounces on the next frame.
		if (ballBounces >= 3)  {
			bonusStatus = -1;
			bonusTime = 6;
			hitBonusZone(0);
			bonusMultiplier = 2;
		}
	}
	
	public void hitBonusZone(int index) {
		for (int i = activeBonusZones.length-1 ; i >= 0; i--) hideBonusZone ((int)activeBonusZones[i]);
		
		bonusStatus++;
		// Leftover time feeds the multiplier: a hit with 2.5 s left adds 2.5, or 7.5 from status
		// 42 on.
		bonusMultiplier += bonusTimeLeft;
		if (bonusStatus >= 42) bonusMultiplier += bonusTimeLeft*2;
		// Milestones at 0, 8, 14, 22, 28, 36 and 42 pick the banner text; some also recolour the
		// walls and play a sound.
		if (bonusStatus == 0) {
			bonusStringsTimeLeft = 5;
			bonusStringsIndex = 0;
			wallsMaterial.color = new Color(75/255f, 58/255f, 38/255f, 1);
		}
		if (bonusStatus == 8) bonusStringsIndex = 1;
		if (bonusStatus == 14) {
			bonusStringsIndex = 2;
			wallsMaterial.color = new Color(186/255f, 191/255f, 198/255f, 1);
		}
		if (bonusStatus == 22) bonusStringsIndex = 3;
		if (bonusStatus == 28) {
			bonusStringsIndex = 4;
			wallsMaterial.color = new Color(247/255f, 146/255f, 6/255f, 1);
		}
		if (bonusStatus == 36) bonusStringsIndex = 5;
		if (bonusStatus == 42) {
			SendMessage ("playVivaLoopSound");
			bonusStringsIndex = 6;
			bonusStringsTimeLeft = 5;
		}
		if (bonusStatus == 14 || bonusStatus == 28 || bonusStatus == 8 || bonusStatus == 22 || bonusStatus == 36) {
			SendMessage ("playVivaSound");
			bonusStringsTimeLeft = 5;
		}
		
		int[] pattern = new int[] {12,6,1};
		// Past the table's end, every further hit reuses {12,6,1} and cuts bonusTime by 0.1 s.
		if (bonusStatus < bonusZonesPatterns.length) pattern = (int[])bonusZonesPatterns[bonusStatus];
		else bonusTime -=.1f;
		
		for (int i = 0; i < pattern[2]; i++) {
			int j = -1;
			// Integer Random.Range excludes the max, so picks fall in pattern[0] to
			// pattern[0]+pattern[1]-1. The retry loop ends only on an inactive index, so
			// pattern[2] must not exceed pattern[1]; {0,6,5} opens five distinct zones among 0 to
			// 5.
			while (j == -1) {
				j = Random.Range (pattern[0], pattern[0]+pattern[1]);
				if (bonusZoneIsActive(j)) j = -1;
			}
			showBonusZone(j);
		}
		bonusTimeLeft = bonusTime;
	}
	/// <summary>
	/// Starts the zone at full width and zero height, and resets the opening progress so Update
	/// grows the height.
	/// </summary>
	public void showBonusZone(int index) {
		activeBonusZones.Add(index);
		bonusZonesTransforms[index].active = true;
		Vector3 zoneScale = bonusZonesTransforms[index].localScale;
		zoneScale.x = 1;
		zoneScale.y = 0;
		bonusZonesTransforms[index].localScale = zoneScale;
		
		bonusShadowTransforms[index].active = true;
		bonusShadowTransforms[index].position = bonusShadowPosition[index];
		bonusShadowTimeOpen = 0;
	}
	public void hideBonusZone(int index) {
		for (int i = 0; i < activeBonusZones.length; i++) if ((int)activeBonusZones[i] == index) {
			activeBonusZones.RemoveAt(i);
			bonusZonesTransforms[index].active = false;
			bonusShadowTransforms[index].active = false;
			break;
		}
	}
	/// <summary>
	/// Unlike hideBonusZone, this leaves the shadow active.
	/// </summary>
	public void hideAllBonusZone (int index) {
		for (int i = 0; i < activeBonusZones.length; i++) if ((int)activeBonusZones[i] == index) {
			activeBonusZones.RemoveAt(i);
			bonusZonesTransforms[index].active = false;
			break;
		}
	}
	public bool bonusZoneIsActive(int index) {
		bool isActive = false;
		for (int i =0; i< activeBonusZones.length; i++) if ((int)activeBonusZones[i] == index) isActive = true;
		return isActive;
	}
	public void restartBonus (){
		ballBounces = 0;
		bonusStatus = -1;
		for (int i = activeBonusZones.length-1 ; i >= 0; i--) hideBonusZone ((int)activeBonusZones[i]);
		bonusMultiplier = 1 ;
		bonusTimeLeft = 0;
		wallsMaterial.color = new Color(15/255f, 15/255f, 15/255f, 1);
	}
	public void defineBonusZones () {
		bonusShadowPosition = new Vector3[bonusShadowTransforms.Length];
		bonusZonesPosition = new Vector3[bonusZonesTransforms.Length];
		bonusZonesSize = new float[bonusZonesTransforms.Length];
		for (int i = 0; i < bonusZonesTransforms.Length; i++) {
			bonusZonesPosition[i] = bonusZonesTransforms[i].position;
			// Stores half the starting height; Update doubles it back as the fully open height.
			bonusZonesSize[i] = bonusZonesTransforms[i].localScale.y/2;
			bonusShadowPosition[i] = bonusShadowTransforms[i].position;
		}
		int[][] patterns = new int[][] {
						   new int[] {0	, 6		, 5},new int[] {0	, 6		, 5},new int[] {0	, 6		, 4},new int[] {0	, 6		, 4},
						   new int[] {0	, 4		, 3},new int[] {0	, 4		, 3},new int[] {0	, 4		, 2},new int[] {0	, 4		, 2},
						   new int[] {0	, 2		, 1},new int[] {0	, 2		, 1},new int[] {2	, 2		, 1},new int[] {2	, 2		, 1},
						   new int[] {4	, 2		, 1},new int[] {4	, 2		, 1},new int[] {6	, 6		, 5},new int[] {6	, 6		, 5},
						   new int[] {6	, 6		, 4},new int[] {6	, 6		, 4},new int[] {6	, 4		, 3},new int[] {6	, 4		, 3},
						   new int[] {6	, 4		, 2},new int[] {6	, 4		, 2},new int[] {6	, 2		, 1},new int[] {6	, 2		, 1},
						   new int[] {8	, 2		, 1},new int[] {8	, 2		, 1},new int[] {10, 2		, 1},new int[] {10, 2		, 1},
						   new int[] {12	, 6		, 5},new int[] {12	, 6		, 5},new int[] {12	, 6		, 4},new int[] {12	, 6		, 4},
						   new int[] {12	, 4		, 3},new int[] {12	, 4		, 3},new int[] {12	, 4		, 2},new int[] {12	, 4		, 2},
						   new int[] {12	, 2		, 1},new int[] {12	, 2		, 1},new int[] {14	, 2		, 1},new int[] {14	, 2		, 1},
						   new int[] {16	, 2		, 1},new int[] {16	, 2		, 1}
						   };
		foreach (int[] pattern in patterns) bonusZonesPatterns.Add(pattern);
	}
}
