/*
 * Runs the round: while timer stays above 20 it spawns meteors at random, and once timer drops
 * below zero or gameOver is set it recolours and grows the flash image each frame, reloading scene
 * 0 after five seconds of that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Global : MonoBehaviour
{
    public Transform meteor;
    public Image flash;
    public bool gameOver;
    private float timer;
    private float loadwait;

    private void MeteorSpawn()
    {
        float XRandomSpawn = Random.Range(-10, 10);
        float YRandomSpawn = Random.Range(-5, 5);
        Instantiate(meteor, new Vector3(XRandomSpawn, YRandomSpawn, +150), Quaternion.identity);
    }

    // Start is called before the first frame update
    void Start()
    {
        timer = 100;
        loadwait = 0;
        gameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 20)
        {
            // The integer overload excludes 20, so rando is 0 to 19 and a meteor spawns on about
            // one frame in twenty.
            var rando = Random.Range(0, 20);
            
            if (rando >= 19)
            {
                MeteorSpawn();
            }
        }

        if (!gameOver)
        {
            // The countdown stops once gameOver is set, so spawning keeps going if timer is still
            // above 20.
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                if (!flash.color.Equals(new Vector4(0, 105, 0, 255)))
                {
                    flash.color = new Vector4(0, 105, 0, 255);
                }

                flash.rectTransform.sizeDelta += new Vector2(10, 10);
                loadwait += Time.deltaTime;
            }
        }
        if (gameOver)
        {
            if (!flash.color.Equals(new Vector4(255, 0, 0, 255)))
            {
                flash.color = new Vector4(255, 0, 0, 255);
            }

            flash.rectTransform.sizeDelta += new Vector2(10, 10);
            loadwait += Time.deltaTime;
        }
        if(loadwait >= 5)
        {
            SceneManager.LoadScene(0);
        }
    }
}
