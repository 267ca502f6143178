// Plain stand-ins for two bought assets: the car controller's RCCCarControllerV2 and the road
// tool's MarkerScript, with only the members that the scripts read.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public static bool SteeringDraw;
}

public class MarkerScript : MonoBehaviour {
	public MarkerObjectScript objectScript;
}

/// <summary>
/// The road object a marker belongs to: materialType 0 is opaque, any other value see-through.
/// </summary>
public class MarkerObjectScript {
	public int materialType;
	public float surfaceOpacity;
}
