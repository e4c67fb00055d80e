using UnityEngine;

[RequireComponent (typeof(PhotonView))]
public class NetworkTimer : MonoBehaviour {
	
	private PhotonView photonView;
	
	public float elapsedTime = 0;	// Elapsed time in seconds
	private float duration = 120;	// Duration time in seconds
	private float startTime;		// Start time in seconds
	private bool running;			// Running yes or not

	private void Update() {
		// Only the owner advances the timer. Remote copies change only when a serialized update
		// arrives.
		if (running && photonView.isMine) {
			// Get the elapsed time by sub start time from current time.
			elapsedTime = Time.time - startTime;
			
			// Check if the elapsed time greater than duration.
			if (elapsedTime > duration) {
				// Stop the timer.
				StopTimer();
				
				// Display timer completed
				elapsedTime = duration;
				
				// Send message
				SendMessage("OnNetworkTimerComplete", SendMessageOptions.DontRequireReceiver);
			}
		}

	}
	
	#region Public methods for starting and ending the timer
		
	public void StartTimer(float duration) {
		// Does nothing on clients that don't own the view.
		if(photonView.isMine){
			// Set properties
			this.duration = duration;
			this.elapsedTime = 0;
			this.startTime = Time.time;
			this.running = true;
		}
		
	}
	
	public void StopTimer() {
		if(photonView.isMine){
			// Stop
			this.running = false;
		}
	}
	
	#endregion
	
	#region Properties
	
	public float ElapsedTime {
		get { return this.elapsedTime; }
	}
	
	public float Duration {
		get { return this.duration; }
	}
	
	#endregion
	
	#region Private methods
	
	private void Awake() {
		photonView = GetComponent<PhotonView>();
		
		// Registers itself as observed. Without this, OnPhotonSerializeView is never called and
		// nothing is synced.
		photonView.ObservedComponents.Add(this);
	}
	
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
       // The read order below must match this write order: duration, running, then elapsed.
       if(stream.isWriting){
			stream.SendNext(duration);
			stream.SendNext(running);
			stream.SendNext(elapsedTime);
       }   else {
			this.duration = (float)stream.ReceiveNext();
			this.running = (bool)stream.ReceiveNext();
			this.elapsedTime = (float)stream.ReceiveNext();
			// Rebuilds a local start time. For example, Time.time 50 with elapsed 30 gives 20.
			startTime = Time.time - elapsedTime;
  		}
   }
	
	#endregion
}
