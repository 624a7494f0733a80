using UnityEngine;

/// <summary>
/// Holds the switch that lets every bird fly (read by IMove).
/// </summary>
public class BirdScript : MonoBehaviour {

	public static bool BirdMovement = true;
}
