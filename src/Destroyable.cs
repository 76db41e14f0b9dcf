/*
 * Destroys this object as soon as the mouse clicks on its collider.
 */
using UnityEngine;

public class Destroyable : MonoBehaviour
{
    void OnMouseDown()
    {
        Destroy(gameObject);
    }
}
