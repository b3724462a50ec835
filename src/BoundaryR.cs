/*
 * Serializable holder for two 2D corners, min and max, starting at zero.
 */
using UnityEngine;

[System.Serializable]
public class BoundaryR {

	public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;
	

}
