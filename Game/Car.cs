using UnityEngine;

/// <summary>
/// The player's car. While controlled, the Vertical axis drives it and the Horizontal axis steers it through its
/// rigidbody, and the HUD shows its speed. A car that nobody controls comes to rest.
/// </summary>
public class Car : MonoBehaviour
{
	public bool control;

	public float maxSpeed = 10f;
	public float turnSpeed = 60f;

	public void ControlOn()
	{
		control = true;
	}

	public void ControlOff()
	{
		control = false;
	}

	void FixedUpdate()
	{
		if (!control)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}
		float throttle = Input.GetAxis("Vertical");
		transform.Rotate(0, Input.GetAxis("Horizontal") * throttle * turnSpeed * Time.deltaTime, 0);
		rigidbody.velocity = transform.forward * throttle * maxSpeed;
		HUD.Instance.SetSpeed(Mathf.RoundToInt(rigidbody.velocity.magnitude));
	}
}
