using System.Collections.Generic;
using UnityEngine;

public class CameraMovementSystem : MonoBehaviour
{
    //system keeps track of the camera stats, and recieves input from CameraMoverPanel objects
    private List<CameraMoverPanel> cameraMoverPanels = new List<CameraMoverPanel>();

    private bool active;
    [HideInInspector] public Camera camera;
    public float ScrollSpeed = 1;
    public float dragSpeed = 1;

    public Vector2 maxDistance;

    private float shakeDuration;
    public float shakeAmount = 0.5f;
    private Vector3 originalPos;

    WASDCameraMovement wasdCameraMovement;


    //Keep the position of the camera here so that you don't take to much input persession from the panel, which would cause acceleration
    private Vector3 camPos
    {
        get { return camera.transform.position; } 
    }

    // Start is called before the first frame update
    void Start()
    {
        wasdCameraMovement = GetComponent<WASDCameraMovement>();

        active = true;

        cameraMoverPanels.AddRange(transform.GetComponentsInChildren<CameraMoverPanel>());

        //set the camera of the system, now you can have any camera detached to the system
        if (camera == null)
        {
            camera = Camera.main;
        }

        foreach (CameraMoverPanel panel in cameraMoverPanels)
        {
            panel.system = this;
        }

        originalPos = camera.transform.position;
    }
    private bool rightClickPressed = false;

    private Vector3 clickPos = Vector3.zero;
    private Vector3 cameraStartPos = Vector3.zero;
    // Update is called once per frame
    void Update()
    {
        Cursor.lockState = CursorLockMode.Confined;
        //for dragging camera
        if (active && Input.GetMouseButtonDown(1))
        {
            rightClickPressed = true;

            clickPos = Input.mousePosition;
            
            cameraStartPos = originalPos;
        }
        //for dragging camera
        if (rightClickPressed && active)
        {
            originalPos = cameraStartPos + ((xy(clickPos) - Input.mousePosition)) * dragSpeed / 50;
        }

        //for dragging camera
        if (Input.GetMouseButtonUp(1) && active)
        {
            StopDraggingCamera();
        }

        CheckBounds();

        SetCameraPosition();
    }

    float startDuration;

    void SetCameraPosition()
    {
        if (shakeDuration > 0)
        {
            camera.transform.localPosition = originalPos + Random.insideUnitSphere * Mathf.Lerp(0f, shakeAmount, (shakeDuration / startDuration));

            shakeDuration -= Time.deltaTime;
        }
        else
        {
            shakeDuration = 0f;
            camera.transform.localPosition = originalPos;
        }

    }

    void CheckBounds()
    {
        if (originalPos.x > maxDistance.x)
        {
            originalPos = new Vector3(maxDistance.x, originalPos.y, originalPos.z);
        }
        if (originalPos.x < -maxDistance.x)
        {
            originalPos = new Vector3(-maxDistance.x, originalPos.y, originalPos.z);
        }
        if (originalPos.y > maxDistance.y)
        {
            originalPos = new Vector3(originalPos.x, maxDistance.y, originalPos.z);
        }
        if (originalPos.y < -maxDistance.y)
        {
            originalPos = new Vector3(originalPos.x, -maxDistance.y, originalPos.z);
        }
    }

    Vector3 xy(Vector3 v)
    {
        return new Vector3(v.x, v.y, 0);
    }

    /// <summary>
    /// Stops dragging
    /// </summary>
    void StopDraggingCamera()
    {
        rightClickPressed = false;
    }

    /// <summary>
    /// Receiving input from input panels, mouse produce their positions in term of angels.
    /// </summary>
    /// <param name="deltaChange"></param>
    public void ReceiveInputFromPanels(Vector2 deltaChange)
    {
        if (active)
        {
            if(!rightClickPressed)
            originalPos += (Vector3)deltaChange * Time.deltaTime * ScrollSpeed;
        }
    }

    /// <summary>
    /// Activates the scrolling system when called.
    /// </summary>
    public void SetActive(bool activ = true)
    {
        if (activ == true)
            active = true;
        else
            SetInactive();
    }
    /// <summary>
    /// Deactivate the system when called.
    /// </summary>
    public void SetInactive()/////toggles the script off/////
    {
        active = false;
        StopDraggingCamera();
    }
    /// <summary>
    /// Use this whenever we want to shake the camera, can be a fixed value
    /// </summary>
    /// <param name="time">The duration we want the camera to shake for</param>
    public void ShakeCamera(float time = 1)
    {
        shakeDuration = time;
        startDuration = time;
    }


}
