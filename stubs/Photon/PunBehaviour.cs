// Stands in for Photon PUN's Photon.MonoBehaviour and Photon.PunBehaviour: a script with its PhotonView and the PUN callbacks.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView
		{
			get { return GetComponent<PhotonView>(); }
		}
	}

	public class PunBehaviour : MonoBehaviour
	{
		public virtual void OnDisconnectedFromPhoton()
		{
		}
	}
}
