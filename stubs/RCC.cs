// Stand-ins for the car-controller asset's components: plain switches that the scripts turn on and off,
// with no driving physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public bool runEngineAtAwake = true;
	public bool engineRunning = true;
}

public class RCCCarCamera : MonoBehaviour
{
}

public class RCCCamManager : MonoBehaviour
{
}
