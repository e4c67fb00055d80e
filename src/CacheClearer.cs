using UnityEngine;

public class CacheClearer : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Caching.CleanCache();
    }
}
