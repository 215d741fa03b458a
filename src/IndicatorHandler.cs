/*
 * Each frame, turns the speed and rev gauge needles about their local z axis. Each needle starts
 * from the rotation it had at Start and subtracts the car's speed or revs scaled by its own
 * coefficient.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class IndicatorHandler : MonoBehaviour {

	public Transform speedIndicator;
	public Transform rpmIndicator;

	public float speedCoef;
	public float rpmCoef;

	private float speedOffset;
	private float rpmOffset;
	
	private CarController carController;

	void Start() {
		carController = FindObjectOfType<CarController> ();
		// The rest rotations are captured once, so needle movement is relative to the authored
		// pose.
		speedOffset = speedIndicator.localRotation.eulerAngles.z;
		rpmOffset = rpmIndicator.localRotation.eulerAngles.z;
	}

	void Update () {
		speedIndicator.localRotation = Quaternion.Euler (0, 0, speedOffset - carController.CurrentSpeed * speedCoef);
		rpmIndicator.localRotation = Quaternion.Euler (0, 0, rpmOffset - carController.Revs * rpmCoef);
	}
}
