/*
 * Builds a level's objects in code and links them through public fields. The constructor first
 * registers two levels, where the garden needs two stars from the house. It then builds the
 * labels, GUI elements, popups, GUI controller, player and gameflow. Wire uses reflection to fill
 * unset GameObject, NGUI widget, tween and PanelAnimationInfo fields, each with a new GameObject.
 * started runs frames, and enter sends a trigger message carrying the player's collider.
 */
using System;
using System.Reflection;
using UnityEngine;

// Builds what a level's scene holds (jobs 17-19): two levels, the player, the gameflow with its
// controllers, and the GUI with its labels and popups, wired as the inspector would.
public class LevelScene
{
	public static LevelParams House = new LevelParams(PrefsKeys.LevelType.House, 1, 0);
	public static LevelParams Garden = new LevelParams(PrefsKeys.LevelType.Garden, 2, 0);

	public GameflowController flow;
	public GameGUIController gui;
	public GUIElements el;
	public GUIElement labels;
	public PopupController popups;
	public TimeChallengeActivator activator;
	public DoorController doors;
	public LevelDoor gardenDoor;
	public GameObject player;

	/// <summary>
	/// Each component gets a GameObject of its own, named after name.
	/// </summary>
	public static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Fills each empty widget, panel, tween or object field (and array) of o with a new one.
	public static T Wire<T>(T o)
	{
		foreach (FieldInfo f in o.GetType().GetFields())
		{
			// For an array field the element type decides eligibility, so a widget array is filled
			// slot by slot.
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Abstract types are skipped because no component can be created from them.
			if (t.IsAbstract || !(t == typeof(GameObject) || typeof(UIWidget).IsAssignableFrom(t) || typeof(UITweener).IsAssignableFrom(t) || t == typeof(PanelAnimationInfo)))
			{
				continue;
			}
			if (!f.FieldType.IsArray)
			{
				// Values that are already set are kept, so fields assigned before Wire is called,
				// such as the named labels, survive.
				if (f.GetValue(o) == null) f.SetValue(o, Make(t, f.Name));
				continue;
			}
			Array a = (Array)f.GetValue(o);
			// A null or empty array becomes one slot. An existing array keeps its length and only
			// its null slots are filled, each named after the field plus its index.
			if (a == null || a.Length == 0) a = Array.CreateInstance(t, 1);
			for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Make(t, f.Name + i), i);
			f.SetValue(o, a);
		}
		return o;
	}

	static object Make(Type t, string name)
	{
		GameObject go = new GameObject(name);
		// A GameObject field takes the new object itself; any other field gets a component of its
		// type added to that object.
		return t == typeof(GameObject) ? (object)go : go.AddComponent(t);
	}

	/// <summary>
	/// Star thresholds are fixed at 100, 200 and 300, and the scene name is derived from the params
	/// with makeString.
	/// </summary>
	static LevelData Level(LevelParams p, string name, LevelUnlockRequirments req, int gems)
	{
		LevelData d = new LevelData();
		d.levelParams = p;
		d.displayName = name;
		d.sceneName = p.makeString();
		d.pointsOneStar = 100;
		d.pointsTwoStar = 200;
		d.pointsThreeStar = 300;
		d.gems = gems;
		d.unlockRequirements = req;
		return d;
	}

	public LevelScene()
	{
		LevelUnlockRequirments req = new LevelUnlockRequirments();
		req.level = House;
		req.stars = 2;
		Levels.Instance.levels.Add(Level(House, "Kitchen", null, 0));
		Levels.Instance.levels.Add(Level(Garden, "Garden", req, 10));
		// The house is selected and first launch is cleared before any component runs.
		PrefsKeys.setLevelSelected(House);
		PrefsKeysMain.setFirstLaunch(false);

		labels = new GUIElement();
		// For each name n, a UILabel goes into the field named n plus "Label". Every tween field
		// whose name starts with n gets a tween on that label's object. If a name has no such
		// label field, GetField returns null and SetValue throws.
		foreach (string n in new string[] { "small", "medium", "big", "ResourcesGoldAdded", "ResourcesGemsAdded" })
		{
			UILabel l = Add<UILabel>(n);
			FieldInfo label = typeof(GUIElement).GetField(n + "Label");
			label.SetValue(labels, l);
			foreach (FieldInfo f in typeof(GUIElement).GetFields())
			{
				if (f.Name.StartsWith(n) && typeof(UITweener).IsAssignableFrom(f.FieldType)) f.SetValue(labels, l.gameObject.AddComponent(f.FieldType));
			}
		}
		// Wire runs after the named labels are set, so it only fills the fields still empty.
		Wire(labels);

		el = Wire(new GUIElements());
		el.labelController = Add<LabelController>("labels");
		el.labelController.elements = labels;
		el.joyStick = Add<EasyJoystick>("joystick").gameObject.AddComponent<JoyStickAlphaTween>();
		popups = el.popupController = Add<PopupController>("popups");
		popups.recordPopup = Wire(Add<RecordPopup>("record"));
		popups.pausePopup = Wire(Add<PausePopup>("pause"));
		popups.infoPopup = Wire(Add<PopupInfo>("info"));
		popups.tipPopup = Wire(Add<TipPopup>("tip"));
		popups.socialPopup = Wire(Add<SocialPopupController>("social"));
		popups.unlockLevelPopup = Wire(Add<UnlockLevelPopup>("unlock"));
		popups.timeToUpgrade = Wire(Add<TimeToUpgradeCharacter>("upgrade"));
		popups.guiBindings = Add<GuiBindings>("bindings");
		// Wire runs after the popups are assigned, so it leaves them in place and fills the rest.
		Wire(popups);

		gui = Add<GameGUIController>("gui");
		gui.elements = el;
		gui.replayer = Add<EveryplayReplayer>("replayer");
		gui.replayer.frame = Wire(Add<EPFrame>("frame"));

		player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();

		flow = Add<GameflowController>("gameflow");
		flow.guiController = gui;
		flow.initializer = Add<ObjectInitializer>("initializer");
		flow.initializer.player = player;
		flow.moveController = Add<MovementController>("movement");
		flow.npcController = Add<NPCController>("npcs");
		// The interaction controller is a shared instance whose back-reference now points to this
		// flow, so a later LevelScene repoints it.
		flow.interController = InteractionController.Instance;
		flow.interController.gameflowController = flow;
		activator = Add<TimeChallengeActivator>("activator");
		flow.timeChallengeActivators = new TimeChallengeActivator[] { activator };
		doors = flow.doorController = Add<DoorController>("doors");
		doors.guiController = gui;
		gardenDoor = Add<LevelDoor>("gardenDoor");
		gardenDoor.levelToOpen = Garden;
		gardenDoor.doorController = doors;
		doors.doors = new LevelDoor[] { gardenDoor };
		flow.resourcesController = GameplayResources.Instance;
		flow.musicPlayer = Add<AudioSource>("music").gameObject.AddComponent<MusicPlayer>();
		popups.guiBindings.gameflowController = flow;
		popups.unlockLevelPopup.gameflowController = flow;
	}

	// Starts the level and waits until its game has started.
	public LevelScene started()
	{
		// Forty steps of 0.1 seconds; returning this lets construction and start be chained.
		Engine.Run(4f, 0.1f);
		return this;
	}

	public void enter(Component trigger)
	{
		// SendMessage calls OnTriggerEnter on the trigger's object, passing the player's collider
		// as if the player had walked in.
		trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	}
}
