using UnityEngine;

public class splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, so the splash shows only when this object first becomes active.
        StartApp.StartAppWrapper.showSplash();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
