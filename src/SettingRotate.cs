using UnityEngine;

public class SettingRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Minus half a degree per frame about local Z; 60 fps gives 30 degrees per second.
        transform.Rotate(0,0,-0.5f);
    }
}
