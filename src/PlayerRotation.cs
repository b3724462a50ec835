using UnityEngine;

/// <summary>
/// Carried by the Player; isPause stops the soldiers and the tank while it is set.
/// </summary>
public class PlayerRotation : MonoBehaviour {
	
	public static bool isPause;
}
