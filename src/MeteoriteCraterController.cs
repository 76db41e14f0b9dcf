using UnityEngine;

public class MeteoriteCraterController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(transform.GetChild(0).gameObject, 5);//Animation
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
