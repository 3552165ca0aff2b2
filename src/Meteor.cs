/*
 * Drives each spawned meteor: it tumbles at random rates, moves toward negative world z, and is
 * destroyed past z = -15 or on touching a Player-tagged object, which leaves an explode instance
 * behind.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    public Transform explode;
    private float randx, randy, randz;
    private float speed;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            Instantiate(explode, gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // These are integer overloads, so each spin rate is a whole number of degrees per second
        // from -50 to 49 and speed is 10 to 19.
        randy = Random.Range(-50, 50);
        randx = Random.Range(-50, 50);
        randz = Random.Range(-50, 50);
        speed = Random.Range(10, 20);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(randx * Time.deltaTime, randy * Time.deltaTime, randz * Time.deltaTime);
        transform.Translate(0,0,speed * -1 * Time.deltaTime, Space.World);

        if (gameObject.transform.position.z < -15)
        {
            Destroy(gameObject);
        }
    }
}
