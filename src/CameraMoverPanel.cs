using UnityEngine;
using UnityEngine.EventSystems;

public class CameraMoverPanel : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    //Governs how the camera should move; represented in terms of angles; +deltachangs represent right and up;
    //-deltaChange represent left and down, respectively
    public Vector2 deltaChange;

    //Link to the system it controlls
    public CameraMovementSystem system;

    //check if mouse is over
    bool mouse_over = false;

    public void OnPointerEnter(PointerEventData eventData)
    {
        mouse_over = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        mouse_over = false;
    }
    // Start is called before the first frame update
    void Start()
    { }

    // Update is called once per frame
    void Update()
    {
        if (mouse_over)
            system.ReceiveInputFromPanels(deltaChange);
    }

   
}
