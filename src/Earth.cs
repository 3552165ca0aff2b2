using UnityEngine;

public class Earth : MonoBehaviour
{
    public Global global;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is a fixed step per frame, not scaled by deltaTime, so spin speed depends on
        // frame rate.
        transform.Rotate(0, -0.02f, 0);

        if (!global.gameOver)
        {
            // Growth stops once x reaches 300 or the run ends.
            if(gameObject.transform.localScale.x < 300)
            {
                transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            }
        }
    }
}
