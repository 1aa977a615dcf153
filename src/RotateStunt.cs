using UnityEngine;

public class RotateStunt : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // One degree per frame about the local X axis, so 60 fps gives 60 degrees per second.
        transform.Rotate(1,0,0);
    }
}
