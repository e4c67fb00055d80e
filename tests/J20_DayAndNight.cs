/*
 * Checks how the game mode controller sets a scene up for day or night from the selected level
 * number, and how the quality setting turns objects and rotation off. Each test builds its objects
 * by hand and then runs the simulated engine so that start-up and per-frame code get their turn.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J20_DayAndNight
{
	/// <summary>
	/// Wraps one new object, active or not, in a list, which is the form the controller's object
	/// lists take; the day and night tests also take element 0 of it for single fields.
	/// </summary>
	static List<GameObject> one(string name, bool active)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return new List<GameObject>() { go };
	}

	[Theory]
	[InlineData(1003, true)]
	[InlineData(4, false)]
	public void J20_LevelNumberSwitchesDayOrNight(int number, bool night)
	{
		// The rows expect level 1003 to give night and level 4 to give day.
		Engine.Reset();
		PrefsKeys.setLevelSelected(new LevelParams(PrefsKeys.LevelType.House, number, 0));
		Resources.Add("Torch", new GameObject("Torch"));
		GameObject player = new GameObject("Player");
		GameObject go = new GameObject("GameModeController");
		// The controller's object stays inactive until every field is set, so its start-up code
		// sees the whole set-up.
		go.SetActive(false);
		GameModeController gm = go.AddComponent<GameModeController>();
		gm.qualityController = one("quality", false)[0];
		gm.qualityControllerNight = one("qualityNight", false)[0];
		gm.mainLight = new GameObject("light").AddComponent<Light>();
		gm.dayObjects = one("day", true);
		gm.nightObjects = one("night", false);
		gm.dayDoors = one("dayDoor", false);
		gm.nightDoors = one("nightDoor", true);
		// A kinematic box with DisableKinematic is expected to become non-kinematic only by day.
		Rigidbody box = new GameObject("box").AddComponent<Rigidbody>();
		box.isKinematic = true;
		box.gameObject.AddComponent<DisableKinematic>();
		go.SetActive(true);
		Engine.Run(1.5f, 0.1f);

		Assert.Equal(night, gm.isNightMode());
		Assert.Equal(!night, gm.dayObjects[0].activeSelf);
		Assert.Equal(night, gm.nightObjects[0].activeSelf);
		Assert.Equal(!night, gm.dayDoors[0].activeSelf);
		Assert.Equal(night, gm.nightDoors[0].activeSelf);
		Assert.Equal(!night, gm.mainLight.enabled);
		// The quality controller for the other mode is expected to be destroyed. By night, a Torch
		// taken from Resources also ends up as a child of Player.
		Assert.Equal(night, gm.qualityController == null);
		Assert.Equal(!night, gm.qualityControllerNight == null);
		Assert.Equal(!night, box.isKinematic);
		Assert.Equal(night ? 1 : 0, player.transform.childCount);
	}

	// An object and a rotation are kept only from their quality level up; the rotation found on
	// the enabler's own object is the RotateBehaviour.
	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	[InlineData(3, true)]
	public void J20_QualityLevelTurnsObjectsAndRotationOff(int quality, bool on)
	{
		Engine.Reset();
		SimpleCrypt.SetInt(PrefsKeysMain.quality, quality);
		GameObject fancy = new GameObject("fancy");
		QualitySpawner spawner = new GameObject("spawner").AddComponent<QualitySpawner>();
		spawner.objectToDisable = fancy;
		spawner.minimumQualityLevel = 2;
		GameObject fan = new GameObject("fan");
		RotateBehaviour rotate = fan.AddComponent<RotateBehaviour>();
		rotate.RotationAmount = new Vector3(0f, 45f, 0f);
		fan.AddComponent<QualityRotationEnabler>().requiredLevelToRotate = 2;
		Engine.Run(1f, 0.1f);

		Assert.Equal(on, fancy.activeSelf);
		Assert.Equal(on, rotate.enabled);
		// At quality 1, below the minimum of 2, the fan stays at 0 degrees. At 2 or 3 it turns 45
		// degrees per second for 1 s.
		Assert.Equal(on ? 45f : 0f, fan.transform.eulerAngles.y, 1);
	}
}
