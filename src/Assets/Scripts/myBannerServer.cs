/*
 * Downloads a text description of banners, parses it into parallel per-banner arrays and loads the
 * image of the next banner in a rotation. `displayBanner` and `hideBanner` set the static
 * `MBS_showingBanner` flag that `OnGUI` reads. While the flag is set, `OnGUI` draws a full-canvas
 * background, the banner and, if configured, a close button through `myButton`. `myButton` is a
 * press-and-release button driven by `clickState`, which `OnGUI` advances. Clicking the banner
 * opens its destination and also quits when the banner was shown for quitting. The rotation
 * position can be kept in `PlayerPrefs`.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class myBannerServer : MonoBehaviour{



	public int 									MBS_gameId;
	public Texture2D 							backgroundTexture;
	/// <summary>
	/// Indexed directly by the close option value (1 to 3), together with `closeButtonSize`.
	/// </summary>
	public Texture2D[] 							closeButtonTexture;

	
	private Vector2 							closeButtonPosition;
	public Vector2[] 							closeButtonSize;
	[System.NonSerialized]
	public static  bool 						MBS_showingBanner = false;
	[System.NonSerialized]
	public static  bool 						MBS_bannerAvailable = false;

	
	// banner vars
	private string[] 							bannerTextureUrl;
	private string[] 							bannerDestinationUrl;
	private Vector2[] 							bannerSize;
	private Vector2[] 							bannerPosition;
	private int[] 								bannerCloseOption;
	/// <summary>
	/// Holds banner indices in the order they are shown. `nextBannerToDisplay` is a position in
	/// this list, while `bannerToDisplayIndex` is the banner index it selected.
	/// </summary>
	private int[] 								bannerDisplayOrder;
	private bool 								saveHistoryOnPlayerPrefs = false;
	private int 								nextBannerToDisplay;
	private int 								bannerToDisplayIndex;
	private Texture2D 							bannerToDisplayTexture;
	private bool 								bannerOnQuit;
	private bool 								bannerOnQuitClicked = false;
	
	// mybanner variables
	private int 								clickState = 0;
	/// <summary>
	/// The id of the button under the pointer at press time. `botonID` numbers the buttons in the
	/// order they are drawn in each pass.
	/// </summary>
	private int 								clickDownID = 0;
	private int 								botonID = 0;
	private Vector2 							clickDownPos;
	private Vector2 							mousepos;
	
	
	
	
	void Start()
	{
		StartCoroutine(getBannersData());
	}
	
	
	
	/// <summary>
	/// The sections are separated by "::": 0 holds texture URLs, 1 destination URLs, 2 sizes as
	/// "w,h", 3 positions as "x,y", 4 close options, 5 display order and 6 the save flag. Entries
	/// within a section are separated by ';'. On a download error nothing is set and
	/// `MBS_bannerAvailable` stays false.
	/// </summary>
	IEnumerator getBannersData()
	{
		WWW getFile = new WWW("http://banners.example/jugglecup/MyAddServer_data.txt");
		yield return getFile;
      	if (getFile.error != null)
	  	{
	  	}
	  	else 
		{
			string[] bannersData;
			string[] bannersString = getFile.text.Split(new string[]{"::"}, System.StringSplitOptions.None);
			
			bannerTextureUrl = bannersString[0].Split(";"[0]);
			// An empty first texture URL means no banners are offered.
			if(bannerTextureUrl[0] != string.Empty)
			{
			
			MBS_bannerAvailable = true;
			
			bannerDestinationUrl = bannersString[1].Split(";"[0]);
			
			bannersData = bannersString[2].Split(";"[0]);
			bannerSize = new Vector2[bannersData.Length];
			for (var cB = 0;cB < bannersData.Length;cB++)
			{
				string[] pairString = bannersData[cB].Split(","[0]);
				bannerSize[cB] = new Vector2(int.Parse(pairString[0]), int.Parse(pairString[1]));
			}

			bannersData = bannersString[3].Split(";"[0]);
			bannerPosition = new Vector2[bannersData.Length];
			for (var cB = 0;cB < bannersData.Length;cB++)
			{
				string[] pairString = bannersData[cB].Split(","[0]);
				bannerPosition[cB] = new Vector2(float.Parse(pairString[0]), float.Parse(pairString[1]));
			}

			bannersData = bannersString[4].Split(";"[0]);
			bannerCloseOption = new int[bannersData.Length];
			for (var cB = 0;cB < bannersData.Length;cB++)
			{
				bannerCloseOption[cB] = int.Parse(bannersData[cB]);
			}
	
			bannersData = bannersString[5].Split(";"[0]);
			bannerDisplayOrder = new int[bannersData.Length];
			for (var cB = 0;cB < bannersData.Length;cB++)
			{
				bannerDisplayOrder[cB] = int.Parse(bannersData[cB]);
			}
			
			if(bannersString[6] == "0") saveHistoryOnPlayerPrefs = false;
			else saveHistoryOnPlayerPrefs = true;
			
			if(saveHistoryOnPlayerPrefs)
			{
				nextBannerToDisplay = PlayerPrefs.GetInt("MBS_nextBannerToDisplay");
				// A stored position may be beyond a shorter list, so it restarts at 0.
				if(nextBannerToDisplay >= bannerDisplayOrder.Length) nextBannerToDisplay = 0;
			}
			else nextBannerToDisplay = 0;
			
			StartCoroutine(loadNextBanner());
			
			}
			
			
	  	}
	}	
	
	/// <summary>
	/// A failed download leaves the texture null, and the rotation still advances. For example,
	/// with order 2;0;1 and position 2, banner 1 is loaded and the position wraps to 0.
	/// </summary>
	IEnumerator loadNextBanner()
	{
		WWW bannerWWW;
		bannerWWW = new WWW(bannerTextureUrl[bannerDisplayOrder[nextBannerToDisplay]]); 
		yield return bannerWWW;
		if(string.IsNullOrEmpty(bannerWWW.error)) bannerToDisplayTexture = bannerWWW.texture;
		else bannerToDisplayTexture = null;
		bannerToDisplayIndex = bannerDisplayOrder[nextBannerToDisplay];
		nextBannerToDisplay++;
		if(nextBannerToDisplay >= bannerDisplayOrder.Length) nextBannerToDisplay = 0;
		if(saveHistoryOnPlayerPrefs) PlayerPrefs.SetInt("MBS_nextBannerToDisplay", nextBannerToDisplay);
	}
	
	
	public void displayBanner(bool onQuit)
	{
		// Decides whether clicking the banner or the close button also quits the application.
		bannerOnQuit = onQuit;
		MBS_showingBanner = true;
	}
	
	public void hideBanner()
	{
		MBS_showingBanner = false;
	}
	

	void OnGUI()
	{
		   if(MBS_showingBanner)
		   {
			   	GUI.depth = 0;
   				// The state advances once per `OnGUI` call, not once per frame. A press moves 0 to
   				// 1 and then to 2; a release moves 1 or 2 to 3, and the next call returns to 0.
   				// `myButton` reports a click only during state 3.
   				if (Input.GetMouseButton(0))
  				{
            		if(clickState == 0)
            		{
                		clickState = 1;
                		clickDownPos = mousepos;
            		}   
            		else if(clickState == 1) clickState = 2;
       			}
				else if(clickState == 1 || clickState == 2) clickState=3;
				else if(clickState == 3)
				{
            		clickState = 0;
            		clickDownPos = new Vector2(-1, -1);
        		}
				// Resetting the counter gives each button the same id every pass, so the order of
				// the `myButton` calls must stay fixed.
				botonID = 0;
				
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/320.0f, Screen.height/530.0f),new Vector2(0,0));
				mousepos = Event.current.mousePosition;
				
				GUI.DrawTexture(new Rect(0,0,320,530), backgroundTexture, ScaleMode.StretchToFill);
				
				// Close option 0 shows the banner without a close button.
				if(bannerCloseOption[bannerToDisplayIndex] > 0)
				{

					switch(bannerCloseOption[bannerToDisplayIndex])
					{
					// top left
					case 1:
						closeButtonPosition.x = bannerPosition[bannerToDisplayIndex].x;
						// The close button sits above the banner's top-left corner, clamped to the
						// canvas top. For example, a banner at y = 20 with a 30-high button gives
						// -10, which becomes 0.
						closeButtonPosition.y = bannerPosition[bannerToDisplayIndex].y - closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].y;
						if(closeButtonPosition.y < 0) closeButtonPosition.y = 0;
					break;
					// top right
					case 2:
						closeButtonPosition.x = bannerPosition[bannerToDisplayIndex].x + bannerSize[bannerToDisplayIndex].x - closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].x;
						closeButtonPosition.y = bannerPosition[bannerToDisplayIndex].y - closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].y;
						if(closeButtonPosition.y < 0) closeButtonPosition.y = 0;
					break;
					// bottom center
					case 3:
						closeButtonPosition.x = bannerPosition[bannerToDisplayIndex].x + bannerSize[bannerToDisplayIndex].x/2 - closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].x/2;
						closeButtonPosition.y = bannerPosition[bannerToDisplayIndex].y + bannerSize[bannerToDisplayIndex].y;
						// The button is pushed up so its bottom stays within 530. For example, a
						// banner at y = 400 with height 120 gives 520; a 30-high button would end
						// at 550, so y becomes 500.
						if(closeButtonPosition.y + closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].y > 530) closeButtonPosition.y = closeButtonPosition.y - (closeButtonPosition.y + closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].y - 530);
					break;
					}
				
				
				// The banner is drawn before the close button. If they overlap, the press records
				// the later id, so only the close button fires.
				if (myButton(new Rect(bannerPosition[bannerToDisplayIndex].x,bannerPosition[bannerToDisplayIndex].y, bannerSize[bannerToDisplayIndex].x, bannerSize[bannerToDisplayIndex].y), bannerToDisplayTexture, true))
  				{
					MBS_showingBanner = false;
            		  if(bannerOnQuit)
            		  {
						  Application.OpenURL(bannerDestinationUrl[bannerToDisplayIndex]);
						  Application.Quit();
					  }
					else  
					{
						Application.OpenURL(bannerDestinationUrl[bannerToDisplayIndex]);
					}
       			}
				
				
				// closeButton ad

				if (myButton(new Rect(closeButtonPosition.x,closeButtonPosition.y, closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].x, closeButtonSize[bannerCloseOption[bannerToDisplayIndex]].y), closeButtonTexture[bannerCloseOption[bannerToDisplayIndex]], true))
  				{
					// When the banner was shown for quitting, closing it quits the application;
					// otherwise it only hides the banner.
					if(bannerOnQuit)
					{
				  		Application.Quit();
						print("app exits");
					}
					else
					{
						MBS_showingBanner = false;
                         bannerOnQuitClicked = false;
					}
       			}
				}
				else
				{
					if (myButton(new Rect(bannerPosition[bannerToDisplayIndex].x,bannerPosition[bannerToDisplayIndex].y, bannerSize[bannerToDisplayIndex].x, bannerSize[bannerToDisplayIndex].y), bannerToDisplayTexture, true))
  					{
					MBS_showingBanner = false;
            		  if(bannerOnQuit)
            		  {
						  Application.OpenURL(bannerDestinationUrl[bannerToDisplayIndex]);
						  Application.Quit();
					  }
					else  
					{
						Application.OpenURL(bannerDestinationUrl[bannerToDisplayIndex]);
					}
       				}
				}

		   }
	}	



	/// <summary>
	/// Opens the current banner's destination at exit when `bannerOnQuitClicked` is set.
	/// </summary>
	void OnApplicationQuit()
	{
		if(bannerOnQuitClicked)
		{
			Application.OpenURL(bannerDestinationUrl[bannerToDisplayIndex]);
		}
	}
	

	
	/// <summary>
	/// Returns true only in the release pass when the pointer is inside and this button received
	/// the press. While the button is held, the rectangle is drawn 5 units larger on each side. The
	/// texture is drawn whether or not the button is enabled or clicked.
	/// </summary>
	public bool myButton(Rect botonRect, Texture2D botonTextura, bool enabled)
   	{
       	botonID++;
       	if(botonRect.Contains(mousepos))
       	{
           	if(enabled)
           	{
                   if(clickState == 1)
                   {
                       clickDownID = botonID;
                   }
                   if(clickState == 2 && clickDownID == botonID)
                   {
                       botonRect.x = botonRect.x - 5;
                       botonRect.y = botonRect.y - 5;
                       botonRect.width = botonRect.width + 10;
                       botonRect.height = botonRect.height + 10;
                   }
                   if(clickState == 3 && clickDownID == botonID)
                   {
							return true;
                   }
           	}
       	}
		// Unity treats a missing texture as false here, so a failed banner download draws nothing
		// but can still be clicked.
		if(botonTextura)
		{GUI.DrawTexture(botonRect, botonTextura, ScaleMode.StretchToFill, true, 0);}
       return false;
   }
	
	
	public void Main ()
	{
	}
}
