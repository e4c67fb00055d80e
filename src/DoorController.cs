using UnityEngine;

/// <summary>
/// The level's doors: which are enabled, the one the player stands at (activeDoor) and the data
/// of the level it leads to, and the popup of a locked one.
/// </summary>
public class DoorController : MonoBehaviour
{
	public GameGUIController guiController;
	public LevelDoor[] doors = new LevelDoor[0];

	public LevelDoor activeDoor;
	public LevelData goToLevelData;
	public bool ButtonWasDisplayed;
	public bool PopupWasDisplayed;

	/// <summary>
	/// The doors that lead to the map.
	/// </summary>
	public void setMapDoorsEnabled(bool enable)
	{
		for (int i = 0; i < doors.Length; i++)
		{
			if (doors[i].levelToOpen.type == PrefsKeys.LevelType.Map)
			{
				doors[i].enabled = enable;
			}
		}
	}

	/// <summary>
	/// The other doors; the one to exceptLevel (when given) gets the opposite.
	/// </summary>
	public void enableDoors(bool enable, LevelParams exceptLevel)
	{
		for (int i = 0; i < doors.Length; i++)
		{
			if (doors[i].levelToOpen.type != PrefsKeys.LevelType.Map)
			{
				bool except = exceptLevel != null && doors[i].levelToOpen.makeString() == exceptLevel.makeString();
				doors[i].enabled = except ? !enable : enable;
			}
		}
	}

	public void doorEntered(LevelDoor door)
	{
		activeDoor = door;
		goToLevelData = Levels.Instance.getLevelData(door.levelToOpen);
		ButtonWasDisplayed = true;
		guiController.showDoorInteractionButton(true);
	}

	public void doorLeft(LevelDoor door)
	{
		if (activeDoor != door)
		{
			return;
		}
		activeDoor = null;
		goToLevelData = null;
		ButtonWasDisplayed = false;
		PopupWasDisplayed = false;
		guiController.showDoorInteractionButton(false);
		guiController.hideDoorInteractionPopup();
	}

	/// <summary>
	/// A locked level's popup: the level and stars that unlock it.
	/// </summary>
	public void showUnlockPopup(LevelParams levelToUnlock)
	{
		LevelUnlockRequirments requirements;
		if (Levels.Instance.findUnlockRequirements(levelToUnlock, out requirements))
		{
			guiController.showUnlockLevelPopup(levelToUnlock, requirements.level, requirements.stars);
		}
		else
		{
			guiController.showUnlockLevelPopup(levelToUnlock, levelToUnlock, 0);
		}
		PopupWasDisplayed = true;
	}
}
