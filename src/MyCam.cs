using UnityEngine;

/// <summary>
/// Orbits the camera around vehicleRoot on the world up axis by x degrees per frame and keeps it
/// aimed at the vehicle.
/// </summary>
public class MyCam : MonoBehaviour
{
    public Transform vehicleRoot;
    public float cameraRotateSpeed = 5f;
    private float x;
    private float y;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // Drag speed is clamped to ±2 and then scaled. With a speed of 5 the target is at most
            // 10 degrees per frame.
            x = Mathf.Lerp(x, Mathf.Clamp(Input.GetAxis("Mouse X"), -2f, 2f) * cameraRotateSpeed, Time.deltaTime * 5);

            // let's change FOV on touch
            Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 50, 60);
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 50, Time.deltaTime * 1);
        }
        else
        {
            // there is no input going on, let's smoothly rotate the camera around player
            x = Mathf.Lerp(x, cameraRotateSpeed * 0.01f, Time.deltaTime * 5);

            // bring the FOV back to default value
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, Time.deltaTime * 1);
        }

        // This second pass eases x again every frame. Without exactly one touch and with the
        // mouse up it pulls toward cameraRotateSpeed * 0.02, which is 0.1 degree per frame at the
        // default 5.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Mathf.Lerp(x, Mathf.Clamp(Input.GetTouch(0).deltaPosition.x, -2f, 2f) * cameraRotateSpeed, Time.deltaTime * 3);

                // let's change FOV on touch
                Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 50, 60);
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 50, Time.deltaTime * 1);
            }
        }
        else if (!Input.GetMouseButton(0))
        {
            // there is no input going on, let's smoothly rotate the camera around player
            x = Mathf.Lerp(x, cameraRotateSpeed * 0.02f, Time.deltaTime * 3);

            // bring the FOV back to default value
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, Time.deltaTime * 1);
        }

        transform.RotateAround(vehicleRoot.position, Vector3.up, x);
        transform.LookAt(vehicleRoot);
    }
}
