using UnityEngine;

/// <summary>
/// Sits on the GameController object, where CameraControl looks it up; it has no behaviour of its own.
/// </summary>
public class UIController : MonoBehaviour {
}
