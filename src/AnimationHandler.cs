/*
 * Each frame, holds a steering animation at a pose that matches the current steer angle of the
 * first CarController in the scene. Non-negative angles use the Right clip and negative ones use
 * the Left clip.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class AnimationHandler : MonoBehaviour {

	public Animation anim;
	private CarController carController;

	void Start() {
		carController = FindObjectOfType<CarController> ();
	}

	void Update () {
		if (carController.CurrentSteerAngle >= 0) {
			// The angle maps linearly onto clip time: 15 of a 30 maximum on a 2-second clip gives
			// time 1.
			anim ["Right"].time = carController.CurrentSteerAngle * (anim ["Right"].length / carController.m_MaximumSteerAngle);
			// Zero speed holds the pose instead of letting the clip play on.
			anim ["Right"].speed = 0;
			anim.Play ("Right");
		} else {
			anim ["Left"].time = Mathf.Abs(carController.CurrentSteerAngle) * (anim ["Left"].length / carController.m_MaximumSteerAngle);
			anim ["Left"].speed = 0;
			anim.Play ("Left");
		}
	}
}
