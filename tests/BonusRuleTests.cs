/*
 * Checks the bonus rules of a bonusZones component built in this test process, with Engine.Run and
 * a wait script letting time pass for it. Three bounces light five zones at multiplier 2, and six
 * seconds later they go out and the walls turn dark. Each hit with time left then raises
 * bonusStatus and the multiplier by one and lights a set number of zones. The state lives in
 * static fields of bonusZones and gameController, so every assert depends on the steps before it.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The bonus rules that the playing jobs rest on, on a bonusZones component in this process.
public class BonusRuleTests
{
	[Fact]
	public void LevelsMultiplierAndTimeOut()
	{
		GameObject holder = new GameObject("zonesHolder");
		bonusZones zones = holder.AddComponent<bonusZones>();
		// Eighteen zones and eighteen shadows, each with its own object, so any zone index the
		// rules pick has a transform.
		zones.bonusZonesTransforms = new Transform[18];
		zones.bonusShadowTransforms = new Transform[18];
		for (int i = 0; i < 18; i++)
		{
			zones.bonusZonesTransforms[i] = new GameObject("zone" + i).transform;
			zones.bonusShadowTransforms[i] = new GameObject("shadow" + i).transform;
			zones.bonusZonesTransforms[i].localScale = new Vector3(1, 2, 1);
		}
		zones.wallsMaterial = new Material();
		zones.guiStyle1 = new GUIStyle();
		gameController.bonusStrings = new string[7];
		gameController.gameStatus = 1;
		Engine.Run(new StringReader("wait 0.1"));

		// Three bounces start the bonus: the multiplier goes from 1 to 2 and five zones light.
		bonusZones.ballBounces = 3;
		Engine.Run(new StringReader("wait 0.1"));
		Assert.Equal(2, bonusZones.bonusMultiplier);
		Assert.Equal(5, bonusZones.activeBonusZones.length);
		// After six seconds with no hit, the multiplier falls back to 1, no zone is lit and the
		// walls take the dark colour 15,15,15.
		Engine.Run(new StringReader("wait 6"));
		Assert.Equal(1, bonusZones.bonusMultiplier);
		Assert.Equal(0, bonusZones.activeBonusZones.length);
		Assert.Equal(new Color(15 / 255f, 15 / 255f, 15 / 255f, 1), zones.wallsMaterial.color);

		// Zones lit after each level: for example, the hit at level 4 lights 3 and the hit at
		// level 14 lights 5 again.
		int[] litPerLevel = { 5, 5, 4, 4, 3, 3, 2, 2, 1, 1, 1, 1, 1, 1, 5 };
		for (int level = 0; level < litPerLevel.Length; level++)
		{
			// Time is set before each hit so that every hit counts; the multiplier is read first
			// because each hit adds one to it.
			bonusZones.bonusTimeLeft = 1;
			float before = bonusZones.bonusMultiplier;
			zones.hitBonusZone(0);
			Assert.Equal(level, bonusZones.bonusStatus);
			Assert.Equal(before + 1, bonusZones.bonusMultiplier);
			Assert.Equal(litPerLevel[level], bonusZones.activeBonusZones.length);
		}
		Assert.Equal(new Color(186 / 255f, 191 / 255f, 198 / 255f, 1), zones.wallsMaterial.color);
		// At the last level the first lit zone has an index from 6 to 11.
		Assert.True((int)bonusZones.activeBonusZones[0] >= 6 && (int)bonusZones.activeBonusZones[0] < 12);

		// A restart puts the multiplier back to 1, bonusStatus to -1 and the lit list to empty.
		zones.restartBonus();
		Assert.Equal(1, bonusZones.bonusMultiplier);
		Assert.Equal(-1, bonusZones.bonusStatus);
		Assert.Equal(0, bonusZones.activeBonusZones.length);
	}
}
