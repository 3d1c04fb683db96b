using UnityEngine;

/// <summary>
/// This script should normally be placed on a separate panel on its own, since it's recommended for it to cover the whole widget area.
/// It's attached the object that you wish to spin around as it gets dragged.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;
	Transform mTrans;

	void Start () { mTrans = transform; }

	void OnDrag (Vector2 delta)
	{
		// Cancels the click, so releasing after a drag is not also handled as a click.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		if (target != null)
		{
			// Half a degree per pixel times speed; multiplying on the left spins about the
			// parent's Y axis.
			target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
	}
}
