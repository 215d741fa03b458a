using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerContoller : MonoBehaviour
{
    public bool isVR;
    public bool isFPS;
    public bool detectCrash;

    public Transform vrHead;
    public Camera fpsCamera;
    public Camera tpsCamera;

    public GameObject breakLights;

    private CarController carController;

    private Vector3 headOffsetRotation;
    public float maxHeadRotationY = 90;
    public float maxHeadRotationX = 135;

    private bool isGameOver;
    public AudioClip crashSound;

    void Awake()
    {
        // Rest pose of the VR head, read once. The head limits below are measured from it.
        if (isVR)   { headOffsetRotation = vrHead.localRotation.eulerAngles; }
    }

    void Start()
    {
        // Takes the first CarController found in the scene, which need not be on this object.
        carController = FindObjectOfType<CarController>();
        
        SetCamera();

        if (breakLights)    { breakLights.SetActive(false); }
    }

    // Update is called once per frame
    void Update()
    {
        FPSCameraRotation();

        BreakLight();
    }

    void FixedUpdate()
    {
        CarUserControl();
    }

    void LateUpdate()
    {
        // Runs after every Update, so the clamp overrides any head rotation set earlier in the
        // frame.
        VRHeadRotation();
    }

    #region Camera

    void VRHeadRotation()
    {
        //Do nothing if not VR player
        if (!isVR)  {return;}

        Vector3 headRotation = vrHead.localRotation.eulerAngles - headOffsetRotation;
        
        //The value of x and y is from -360 - 360
        //Change it to -180 - 180
        float headRotationX = headRotation.x;
        if (headRotationX > 180)    { headRotationX -= 360;}
        else if (headRotationX < -180)  { headRotationX += 360;}
        //X max value to either side is 90
        headRotationX = Mathf.Clamp(headRotationX, -90, 90);

        // Y is clamped before the X limit is computed from it. With the defaults 90 and 135, Y =
        // 45 gives 135 - 45 * 1.5 = 67.5, and Y = ±90 gives 0. maxHeadRotationY must be above zero
        // since it divides.
        float headRotationY = headRotation.y;
        if (headRotationY > 180)    { headRotationY -= 360;}
        else if (headRotationY < -180)  { headRotationY += 360;}
        //Y max value to either side is maxHeadRotationY
        if (headRotationY > maxHeadRotationY)   {   headRotationY = maxHeadRotationY;   } //Clamp it to max
        else if (headRotationY < -maxHeadRotationY) {   headRotationY = -maxHeadRotationY; }

        //Calculate how much is X limited
        //Max x times the percentage of y position to its max y
        float curXLimit = maxHeadRotationX - (Mathf.Abs(headRotationY) * (maxHeadRotationX/maxHeadRotationY)); 

        //X must be a positive number   
        if (curXLimit < 0)  { curXLimit = 0;}
        
        //Clamp it to the min and max x
        if (curXLimit < headRotationX && headRotationX > 0)
        {    headRotationX = curXLimit; }
        else if (-curXLimit > headRotationX && headRotationX < 0)
        { headRotationX = -curXLimit; }


        // The offset is added back so the result stays relative to the rest pose. Roll passes
        // through unclamped.
        vrHead.localRotation = Quaternion.Euler(new Vector3(headRotationX, headRotationY, headRotation.z) + headOffsetRotation);
    }

    void SetCamera()
    {
        if (isVR)   { return;}

        if (isFPS)  {   tpsCamera.gameObject.SetActive(false);}
        else        {   fpsCamera.gameObject.SetActive(false);}
    }

    void FPSCameraRotation()
    {
        if (isVR || !isFPS)    { return; }

        fpsCamera.transform.Rotate(Vector3.up    * CrossPlatformInputManager.GetAxis("Mouse X"));
        fpsCamera.transform.Rotate(Vector3.left  * CrossPlatformInputManager.GetAxis("Mouse Y"));

        Vector3 headRotation = fpsCamera.transform.localRotation.eulerAngles;

        
        //The value of x and y is from 0 - 360
        //Change it to -180 - 180
        float headRotationX = headRotation.x;
        if (headRotationX > 180)    { headRotationX -= 360;}
        //X max value to either side is 90
        headRotationX = Mathf.Clamp(headRotationX, -90, 90);

        float headRotationY = headRotation.y;
        if (headRotationY > 180)    { headRotationY -= 360;}
        //Y max value to either side is maxHeadRotationY
        if (headRotationY > maxHeadRotationY)   {   headRotationY = maxHeadRotationY;   } //Clamp it to max
        else if (headRotationY < -maxHeadRotationY) {   headRotationY = -maxHeadRotationY; }

        //Calculate how much is X limited
        //Max x times the percentage of y position to its max y
        float curXLimit = maxHeadRotationX - (Mathf.Abs(headRotationY) * (maxHeadRotationX/maxHeadRotationY)); 

        //X must be a positive number
        if (curXLimit < 0)  { curXLimit = 0;}
        

        //Clamp it to the min and max x
        if (curXLimit < headRotationX && headRotationX > 0)
        {    headRotationX = curXLimit; }
        else if (-curXLimit > headRotationX && headRotationX < 0)
        { headRotationX = -curXLimit; }

        // Roll is forced to 0, dropping the tilt that stacked yaw and pitch rotations build up.
        fpsCamera.transform.localRotation = Quaternion.Euler(new Vector3(headRotationX, headRotationY, 0));
    }

    #endregion

    void BreakLight()
    {
        //Don't do anything if there is no break light
        if (!breakLights)   {    return;}

        //turn off the break lights if game over
        if (isGameOver)
        {
            // The lights stay off after game over even though the handbrake holds the car.
            breakLights.SetActive(false);
            return;
        }

        //Toggle the break light
        if (carController.BreakLight)
        {   breakLights.SetActive(true);    }
        else
        {   breakLights.SetActive(false);   }
    }

    void CarUserControl()
    {
        if (isGameOver) 
        {
            // Full handbrake with no steering or throttle, reapplied every physics step, keeps the
            // car stopped after a crash.
            carController.Move(0,0,0,1);
            return;
        }

        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        float v = CrossPlatformInputManager.GetAxis("Vertical");
        // One axis feeds both throttle and footbrake. The car controller uses its positive half to
        // drive and its negative half to brake.
        carController.Move(h, v, v, 0f);
    }

    public void GameOver()
    {
        isGameOver = true;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the first collision ends the round and plays the sound.
        if (detectCrash && !isGameOver)
        {
            GameOver();

            // DontRequireReceiver only excuses a missing CarCrashed method. The scene still needs
            // a ParkingManager.
            FindObjectOfType<ParkingManager>().SendMessage("CarCrashed", SendMessageOptions.DontRequireReceiver);

            if (crashSound)
            {
                // A new AudioSource is added each time. The guard above limits this to one per
                // round.
                AudioSource audio = gameObject.AddComponent<AudioSource>();
                audio.PlayOneShot(crashSound, 1f);
            }
        }
    }
}
