// Stands in for Photon PUN's PhotonView: the networked object's owner, observed components and the RPCs it was asked to send.
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public class SentRPC
	{
		public string methodName;
		public PhotonTargets target;
		public object[] parameters;
	}

	public int ownerId = 1;
	public List<Component> ObservedComponents = new List<Component>();
	public List<SentRPC> sentRPCs = new List<SentRPC>();

	public bool isMine
	{
		get { return ownerId == PhotonNetwork.player.ID; }
	}

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		SentRPC call = new SentRPC();
		call.methodName = methodName;
		call.target = target;
		call.parameters = parameters;
		sentRPCs.Add(call);
	}
}

public enum PhotonTargets
{
	All,
	Others
}
