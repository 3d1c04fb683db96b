using UnityEngine;

/// <summary>
/// Keep the attached object rotating at a constant speed.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin")]
public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

	Transform mTrans;
	Rigidbody mRb;

	void Start ()
	{
		mTrans = transform;
		mRb = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (mRb == null) ApplyDelta(Time.deltaTime);
	}

	/// <summary>
	/// With a rigidbody the turn goes through the physics step instead of Update.
	/// </summary>
	void FixedUpdate ()
	{
		if (mRb != null) ApplyDelta(Time.deltaTime);
	}

	/// <summary>
	/// Apply the actual delta based on the time interval.
	/// </summary>

	public void ApplyDelta (float delta)
	{
		// Turns per second to degrees: 0.1 turns per second over 0.5 s is 18 degrees.
		delta *= 360f;
		Quaternion q = Quaternion.Euler(rotationsPerSecond * delta);

		if (mRb == null)
		{
			mTrans.rotation = mTrans.rotation * q;
		}
		else mRb.MoveRotation(mRb.rotation * q);
	}
}
