/*
 * Empty component; ExecuteInEditMode makes Unity run its callbacks in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LoadStaticTextures : MonoBehaviour 
{
 
}
