using UnityEngine;

/// <summary>
/// Opens the store: checks the connection through InfoFeedback's internet check, then starts the
/// store. Online with the store started the receiver gets connectionOnMethod; offline it gets
/// connectionOffMethod; when the store cannot start it gets initFailedMethod.
/// </summary>
public class InAppController : MonoBehaviour
{
	private static InAppController instance;
	private GameObject receiver;
	private string onMethod;
	private string offMethod;
	private string initFailedMethod;

	private static InAppController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InAppController>();
				if (instance == null)
				{
					instance = new GameObject("InAppController").AddComponent<InAppController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public static void checkInternetConnectionWithInit(GameObject receiver, string connectionOnMethod, string connectionOffMethod, float loadingTime, string initFailedMethod)
	{
		InAppController controller = Instance;
		controller.receiver = receiver;
		controller.onMethod = connectionOnMethod;
		controller.offMethod = connectionOffMethod;
		controller.initFailedMethod = initFailedMethod;
		InfoFeedback.Instance.checkInternetConnection(controller.gameObject, "connectionOn", "connectionOff", loadingTime);
	}

	public void connectionOn()
	{
		sendToReceiver(AndroidBilling.init() ? onMethod : initFailedMethod);
	}

	public void connectionOff()
	{
		sendToReceiver(offMethod);
	}

	private void sendToReceiver(string method)
	{
		if (receiver != null && !string.IsNullOrEmpty(method))
		{
			StaticHelpers.SendCustomMessage(receiver, method, gameObject);
		}
	}
}
