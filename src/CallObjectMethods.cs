/*
 * Calls a named method on each configured receiver object at most once, at a moment picked by the
 * flags: during Awake, during Start, or after a delay. Outside multiplayer mode nothing runs
 * unless runOnlyOnMultiplayer is false. runOnAwake wins; runOnStart counts only when runOnAwake is
 * false, and the delay only when both are false and runAfterTime is above zero.
 */
using UnityEngine;

// Attaching this to a object makes it able to call methods on other unity objects.
public class CallObjectMethods : MonoBehaviour
{
    // DO NOT CHANGE THE NAME OF VARIABLES!!!!!
    
    [System.Serializable]
	public class ReceiverData
    {
		public GameObject receiver;
		public string method;
	}
    

	public bool runOnAwake;
    public bool runOnlyOnMultiplayer = true;
	public bool runOnStart = true;
	public float runAfterTime;
    
    public ReceiverData[] receiverData;
  
    void Awake () 
    {
        if (GameState.MultiplayerMode)
        {
            if (runOnAwake) sendMessages();
        }
        else if (!runOnlyOnMultiplayer && runOnAwake) sendMessages();
	}
    
	void Start()
    {
        if (GameState.MultiplayerMode)
        {
            if (!runOnAwake && runOnStart)
            {
                sendMessages();
            }
            else if (!runOnAwake && !runOnStart && runAfterTime > 0)
            {
                // Invoke finds the method by its name string, so renaming sendMessages would stop
                // the delayed call without any compile error.
                Invoke("sendMessages", runAfterTime);
            }
        }
        else if (!runOnlyOnMultiplayer)
        {
            if (!runOnAwake && runOnStart)
            {
                sendMessages();
            }
            else if (!runOnAwake && !runOnStart && runAfterTime > 0)
            {
                Invoke("sendMessages", runAfterTime);
            }
        }
	}
    
    void sendMessages()
    {
        for(int i = 0; i < receiverData.Length; i++)
        {
            // Entries with no receiver or with a null or empty method name are skipped, and this
            // object's own GameObject goes along as the message argument.
            if (receiverData[i].receiver != null && receiverData[i].method != null && receiverData[i].method != string.Empty)
            {
                StaticHelpers.SendCustomMessage(receiverData[i].receiver, receiverData[i].method, gameObject);
            }
        }
    }
}
