/*
 * Keeps a game state in sync through a PhotonView: the writing side sends the state as its enum
 * name and every other client parses it back. Each real change, local or received, is sent to this
 * object's components as OnGameStateChanged with the previous and new state.
 */
using UnityEngine;
using System;

public struct NetworkGameStateTransition {
  public NetworkGameState PreviousState;
  public NetworkGameState CurrentState;
}

[RequireComponent(typeof(PhotonView))]
public class NetworkGameStateMachine : MonoBehaviour {

  private PhotonView photonView;
  public NetworkGameState currentState;

  void Awake() {
    this.photonView = GetComponent<PhotonView>();
    // Registers itself so Photon calls OnPhotonSerializeView on this component.
    this.photonView.ObservedComponents.Add(this);
  }

  public NetworkGameState CurrentState {
    get {
      return this.currentState;
    }
    set {
      // Setting the same value sends no message, so repeated syncs of an unchanged state stay
      // quiet. Writing the public field directly also skips the message.
      if (this.currentState == value) { return; }

      NetworkGameStateTransition stateTransition = new NetworkGameStateTransition() {
        PreviousState = this.currentState,
        CurrentState = value
      };

      this.currentState = value;

      SendMessage("OnGameStateChanged", stateTransition, SendMessageOptions.DontRequireReceiver);
    }
  }

  public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
    if (stream.isWriting) {
      stream.SendNext(this.currentState.ToString());
    }
    else {
      // Goes through the property so received changes raise OnGameStateChanged; Enum.Parse throws
      // on a name the enum does not have.
      this.CurrentState = (NetworkGameState)Enum.Parse(typeof(NetworkGameState), (string)stream.ReceiveNext());
    }
  }

}
