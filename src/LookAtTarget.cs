using UnityEngine;

/// <summary>
/// Simple script that orient itself smoothly looks at the specified target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level = 0;
	public Transform target;
	public float speed = 8f;
	Transform mTrans;

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
		if (target != null)
		{
			Vector3 forward = target.position - mTrans.position;
			float mag = forward.magnitude;

			// Below this distance LookRotation would get a near-zero vector, so the rotation is
			// left as it is.
			if (mag > 0.001f)
			{
				Quaternion after = Quaternion.LookRotation(forward);
				// Clamp caps the blend at 1, so a long frame snaps straight onto the target.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, after, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
