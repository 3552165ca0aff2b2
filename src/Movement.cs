/*
 * Moves the player with the input axes inside a clamped rectangle, tilting toward the input; each
 * Enemy-tagged trigger costs one life, and at zero lives it sets global.gameOver, spawns an
 * explosion and destroys itself.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Global global;
    public Transform explode;
    public int life;
    public AudioSource audioData;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            
            audioData.Play(0);
            life -= 1;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        life = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if(life > 0)
        {
            float moveVertical = Input.GetAxis("Vertical") * 2;
            float moveHorizontal = Input.GetAxis("Horizontal") * 2;

            moveVertical *= Time.deltaTime;
            moveHorizontal *= Time.deltaTime;

            transform.Translate(moveHorizontal, moveVertical, 0);

            float tiltAroundZ = Input.GetAxis("Vertical") * -35;
            float tiltAroundY = Input.GetAxis("Horizontal") * 35;
            Quaternion target = Quaternion.Euler(tiltAroundZ, tiltAroundY, 0);
            // Slerp by Time.deltaTime covers only part of the way each frame, so the tilt eases
            // toward the target instead of snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime);

            // Assigning a Vector2 sets z to 0, so the ship also stays on the z = 0 plane.
            transform.position = new Vector2(Mathf.Clamp(transform.position.x, -9f, 9f),Mathf.Clamp(transform.position.y, -4.5f, 4.5f));
        }
        else
        {
            global.gameOver = true;
            Instantiate(explode, gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
