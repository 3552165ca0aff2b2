using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fixed step per frame, so speed follows frame rate.
        transform.Rotate(0, -0.02f, 0);
    }
}
