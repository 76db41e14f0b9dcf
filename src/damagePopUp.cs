/*
 * Shows a damage number on a world-space text and removes itself after 0.4 seconds.
 */
using UnityEngine;
using TMPro;

public class damagePopUp : MonoBehaviour
{
    [SerializeField] private TextMeshPro damagePopup;
    
    public void setDamageText(int damage)
    {
        damagePopup.text = damage.ToString();
        Destroy(gameObject, .4f);
    }
}
