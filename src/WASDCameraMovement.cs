using UnityEngine;

public class WASDCameraMovement : MonoBehaviour
{
    private Vector3 velocity = Vector3.zero;
    [SerializeField] private float smoothTime = 0.25f;
    private Vector3 cameraPos;
    [SerializeField] private float cameraSpeed;
    public bool isWASDMoving;

    void Start()
    {
        // z value is -10, so set it to where the camera won't go into that column of space in the world. 
      cameraPos.z -= 10;
    }

    void Update()
    {
      // Smoothly move the camera toward the target position.
      this.transform.position = Vector3.SmoothDamp(transform.position, WASDMove(), ref velocity, smoothTime);
    }

  // This function checks if W, A, S, or D are pressed, then move accordingly.
public Vector3 WASDMove()
  {
    // Move camera in direction based on keystroke
    if(Input.GetKey(KeyCode.W))
    {
      isWASDMoving = true;
      cameraPos.y += cameraSpeed/10;
    }
    else if(Input.GetKey(KeyCode.S))
    {
      isWASDMoving = true;
      cameraPos.y -= cameraSpeed/10;
    }
    else if(Input.GetKey(KeyCode.A))
    {
      isWASDMoving = true;
      cameraPos.x -= cameraSpeed/10;
    }
    else if(Input.GetKey(KeyCode.D))
    {
      isWASDMoving = true;
      cameraPos.x += cameraSpeed/10;
    }
    else
    {
      isWASDMoving = false;
    }
    return cameraPos;
  }
}
