// Stand-in for the two classes of the third-party helicopter asset that the scripts use (the asset
// is not served by any registry). There is no flight model: the controller only holds EngineForce.
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
	public float EngineForce;
}

public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;

	void Update ()
	{
		if (Target)
		{
			transform.LookAt (Target);
		}
	}
}
