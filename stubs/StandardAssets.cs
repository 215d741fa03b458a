// Stand-in for Unity's Standard Assets (car controller and cross-platform input): plain
// kinematics along the road, no physics; the axes come from the engine stand-in's input.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float m_MaximumSteerAngle = 25;
        public float m_Topspeed = 100;
        public float m_Acceleration = 10;
        public float m_BrakeDeceleration = 20;

        public float CurrentSteerAngle { get; private set; }
        public float CurrentSpeed { get; private set; }
        public float Revs { get { return CurrentSpeed / m_Topspeed; } }
        public bool BreakLight { get; private set; }

        // accel drives with its positive half, footbrake brakes with its negative half.
        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            steering = Mathf.Clamp(steering, -1, 1);
            accel = Mathf.Clamp(accel, 0, 1);
            footbrake = -Mathf.Clamp(footbrake, -1, 0);
            handbrake = Mathf.Clamp(handbrake, 0, 1);

            CurrentSteerAngle = steering * m_MaximumSteerAngle;
            float change = accel * m_Acceleration - (footbrake + handbrake) * m_BrakeDeceleration;
            CurrentSpeed = Mathf.Clamp(CurrentSpeed + change * Time.deltaTime, 0, m_Topspeed);
            BreakLight = footbrake > 0 || handbrake > 0;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return Input.GetAxis(name); }
    }
}
