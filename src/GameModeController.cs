/*
 * Chooses the day or night setup each time the component is enabled, based on the active level's
 * number. Night mode destroys the day quality controller, swaps the object and door sets, turns
 * off the main light, dims ambient light and keeps trying to attach a torch to the Player. Day
 * mode only swaps doors and keeps the day quality controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameModeController : MonoBehaviour
{
	private static GameModeController instance;

	//graphic quality controllers
	public GameObject qualityController;
	public GameObject qualityControllerNight;

	//light source in the scene
	public Light mainLight;
	public GameObject player;

	//night/day components list
	public List<GameObject> dayObjects;
	public List<GameObject> nightObjects;
	public List<GameObject> dayDoors;
	public List<GameObject> nightDoors;

	private bool nightMode = false;
	public bool torchEnabled = true;
	public float torchHeight = 0.8f;

	public static GameModeController Instance{ 
		get { 
			// Looks up the scene object only while no instance is cached, and returns null if the
			// object or its component is missing.
			if(instance == null){
				var goF = GameObject.Find("GameModeController");
				if(goF != null){
					var controller = goF.GetComponent<GameModeController>();
					if (controller != null){
						instance = controller; 
					}
				} 
			}
			return instance;
		}
	}

	public bool isNightMode(){
		return nightMode;
	}

	// Use this for initialization
	void OnEnable () {
		LevelParams activeLevel = Levels.Instance.getActiveLevel();
		// Example: level 1000 or 1004 selects night, and level 3 selects day.
		if(activeLevel.number >= 1000) setNightMode(); else setDayMode();
	}

	private void attachTorchToPlayer(){
		player = GameObject.Find("Player");
		if(player!=null){
			GameObject torch = Instantiate(Resources.Load("Torch")) as GameObject;
			Transform torchTransform = torch.transform;
			torchTransform.parent = player.transform;
			torchTransform.localPosition = new Vector3(0,torchHeight,-0.05f);
			Quaternion rotation = torchTransform.localRotation;
			rotation.eulerAngles = new Vector3(0,0,0);
			torchTransform.localRotation = rotation;
			// Stops the one-second retry once the torch is attached; CancelInvoke with no
			// arguments also cancels any other pending Invoke on this component.
			CancelInvoke();
		}
	}

	private void setNightMode () {
		nightMode  = true;

		Destroy(qualityController);
		qualityControllerNight.SetActive(true);

		if(dayObjects != null)
		{		
			for(int i = 0; i<dayObjects.Count; i++ ){
				dayObjects[i].SetActive(false);
			}
		}		
		if(nightObjects != null)
		{		
			for(int i = 0; i<nightObjects.Count; i++ ){
				nightObjects[i].SetActive(true);
			}
		}
		
		setActiveDoors(dayDoors,false);
		setActiveDoors(nightDoors,true);

		mainLight.enabled = false;
		RenderSettings.ambientLight = new Color(0.15f,0.15f,0.15f);
		if(torchEnabled){
			// The first attempt comes after one second and repeats every second until a Player is
			// found.
			InvokeRepeating("attachTorchToPlayer",1.0f,1.0f);
		}
	}

	private void setDayMode () {
		setActiveDoors(dayDoors,true);
		setActiveDoors(nightDoors,false);

		Destroy(qualityControllerNight);
		qualityController.SetActive(true);
	}

	private void setActiveDoors(List<GameObject> doorsList, bool active){
		// doorsList itself must be non-null, but null entries inside it are skipped.
		for(int i=0;i<doorsList.Count;i++){
			if(doorsList[i] != null){
				doorsList[i].SetActive(active);
			}
		}
	}
	
}
