using UnityEngine;

/// <summary>
/// The second follow camera of each car. It works as PlayerCamera and shares its _distance and _height.
/// </summary>
public class PlayerCameraATM : PlayerCamera {
}
