// Stands in for NGUI's UIPanel: the panel that draws its widgets at its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
}
