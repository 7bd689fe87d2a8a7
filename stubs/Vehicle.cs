// Stand-ins for the vehicle-physics package's components that GamePlay switches on and off by name.
// No physics here: a car moves only where the host puts it.
using UnityEngine;

public class CarControl : MonoBehaviour {}
public class CarSettings : MonoBehaviour {}
public class CarVisuals : MonoBehaviour {}
public class CarSound : MonoBehaviour {}
