/*
 * Applies the chosen sorting layer and order to this object's renderer at start, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderingLayer : MonoBehaviour
{
	public string sortingLayer;
	public int sortingOrder;

	// Use this for initialization
	void Start()
	{
		renderer.sortingLayerName = sortingLayer;
		renderer.sortingOrder = sortingOrder;
	}
}
