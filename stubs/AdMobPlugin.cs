// Stand-in for the AdMob plugin's banner component: no ads are served here; it prints what it is asked.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public void showBanner() { print("AdMob: showBanner"); }
	public void hideBanner() { print("AdMob: hideBanner"); }
}
