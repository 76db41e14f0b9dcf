/*
 * Swaps the button's displayed sprite for newButton when NewImage is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImage : MonoBehaviour
{
    public Sprite newButton;
    public Button button;

    public void NewImage()
    {
        button.image.sprite = newButton;
    }
}
