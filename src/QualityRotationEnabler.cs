using UnityEngine;

public class QualityRotationEnabler : MonoBehaviour {
    public RotateBehaviour rotateToDisable;
    public int requiredLevelToRotate;

	// Use this for initialization
	void Start () {
	
        // Falls back to a RotateBehaviour on the same object. Without one, nothing is changed.
        if(rotateToDisable == null) {
            rotateToDisable = this.gameObject.GetComponent<RotateBehaviour>();
            if(rotateToDisable == null) {
                return;
            }
        }

        // Rotation runs only when the quality level is at least requiredLevelToRotate.
        if(QualityController.Instance.QualityLevel < requiredLevelToRotate) {
            rotateToDisable.enabled = false;
        } else {
            rotateToDisable.enabled = true;
        }
	}
}
