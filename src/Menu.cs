using UnityEngine;

/// <summary>
/// Marks a menu of the canvas for MenuMenager.
/// </summary>
public class Menu : MonoBehaviour {
}
