using UnityEngine;

public class MovingBackground : MonoBehaviour
{
    public float Speed;
    public Renderer Rend;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Update()
    {
        Rend.material.mainTextureOffset = Rend.material.mainTextureOffset + new Vector2(Speed * Time.deltaTime, 0f);
    }
}
