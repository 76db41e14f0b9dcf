using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class onObjectHit : MonoBehaviour
{
    [SerializeField] private int pointsToGive = 50;
    [SerializeField] ParticleSystem boom;

    // When the object collides with another, create the particle effect at the collision point.
    // Then give the player points for that hit and destroy the game object
    void OnCollisionEnter2D(Collision2D other)
    {
        ContactPoint2D contact = other.contacts[0];

        // Create a particle effect on the contact point.
        Instantiate(boom, contact.point, Quaternion.identity);
        characterController.incScore(pointsToGive);
        // Destroy this game object that was hit.
        Destroy(gameObject);
    }
}
