// Stand-in for the car kit: the camera passes the driver's inputs to the player's VehicleControl,
// which each frame, unless its Rigidbody is kinematic, lets speed follow them and moves the car.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public VehicleControl target;
	public bool isEndingPoint;
	public bool isAnimate;

	public void CarAccelForward(float amount) { target.accelForward = amount; }
	public void CarAccelBack(float amount) { target.accelBack = amount; }
	public void CarSteer(float amount) { target.steer = amount; }
}

public class VehicleControl : MonoBehaviour
{
	public float speed;
	public float accelForward;
	public float accelBack;
	public float steer;

	void FixedUpdate()
	{
		if (GetComponent<Rigidbody>().isKinematic)
			return;
		speed += (accelForward - accelBack) * 10f * Time.deltaTime;
		transform.position = transform.position + new Vector3(steer, 0f, 1f) * (speed * Time.deltaTime);
	}
}
