/*
 * Follows a target from behind and above. Each physics step it eases its yaw and height toward the
 * target's, stands distance behind along that yaw and looks at the target plus targetOffset.
 * SmoothSwitchTarget sets the target. Every switch after the first glides X and Z to the new
 * follow spot over 1.5 seconds before normal following resumes.
 */
using UnityEngine;

public class CarCamera : Singleton<CarCamera>
{
    
    private Transform target;
    public Vector3 targetOffset = new Vector3(0f, 0f, 0f);
    public float distance = 10f;
    public float height = 5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;

    private float deltaHeight;
    private float prevHeightDamping;
    private float orginalHeight;
    private Transform wantedTarget;


    void Start()
    {
        // The starting height is kept so that ZoomCamera and ZoomReset work from it, not from an
        // already zoomed height.
        orginalHeight = height;
    }
    void FixedUpdate()
    {
        if (!target)
        {
            return;
        }
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
       
        // Damping times deltaTime is the share of the gap closed each step: with rotationDamping 3
        // and a 0.02 s step, the yaw closes 6% of the gap.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,
            wantedRotationAngle, rotationDamping * Time.deltaTime);
       currentHeight = Mathf.Lerp(currentHeight, wantedHeight,
          heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        if (!smoothPosition)
        {
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
           
        }
        else
        {
            // This is a linear glide over 1.5 s. At timeElapsed 0.75 the camera is halfway from
            // the old X/Z to the new one, and Y is left as it is.
            float newX = Mathf.Lerp(prevX, newPosX, timeElapsed / 1.5f);
            float newZ = Mathf.Lerp(prevZ, newPosZ, timeElapsed / 1.5f);
            transform.position = new Vector3(newX, transform.position.y, newZ);
            timeElapsed += Time.deltaTime;
            // When the glide ends, following resumes and heightDamping returns to 2.
            if (timeElapsed >= 1.5f)
            {
                smoothPosition = false;
                heightDamping = 2.0f;
            }

        }
        Vector3 lookPoint = new Vector3(target.position.x, target.position.y, target.position.z);
        lookPoint += targetOffset;
        transform.LookAt(lookPoint);
    }

    public void ZoomCamera(float multipler)
    {
        // Sets the height 2 above the height stored at Start.
        height = orginalHeight + 2f;
    }

    public void ZoomReset()
    {
        height = orginalHeight;
    }

    bool FirstStart = true;
    bool smoothPosition = false;
    float timeElapsed = 0f;
    float prevX = 0f;
    float prevZ = 0f;
    float newPosX = 0f;
    float newPosZ = 0f;

    public void SmoothSwitchTarget(Transform newTarget)
    {
        prevX = transform.position.x;
        prevZ = transform.position.z;
        target = newTarget;
       

        Vector3 newPosition = new Vector3(target.position.x, target.position.y, target.position.z);
        newPosition -= Quaternion.Euler(0f, target.eulerAngles.y, 0f) * Vector3.forward * distance; //remove the offset to get the new position
        newPosX = newPosition.x;
        newPosZ = newPosition.z;

        // The first switch only sets the target, so the camera jumps straight to its follow spot.
        // Later switches start the glide.
        if (FirstStart)
        {
            FirstStart = false;
        }
        else
        {
            smoothPosition = true;
            heightDamping = 5.0f;
        }
        timeElapsed = 0f;
    }

    
}
