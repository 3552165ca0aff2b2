using UnityEngine;
using UnityEngine.SceneManagement;
public class GameStart : MonoBehaviour
{
    /// <summary>
    /// Linked from the title screen buttons to the makers' pages.
    /// </summary>
    public void GameJamURL()
    {
        Application.OpenURL("https://globalgamejam.org/users/example-user");
    }

    public void PatreonURL()
    {
        Application.OpenURL("https://www.patreon.com/example-creator");
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any arrow key held starts play by loading scene index 1.
        if (Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("right") || Input.GetKey("left"))
        {
            SceneManager.LoadScene(1);
        }
    }
}
