using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnLoadsScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads by scene name, so the string set on the button must match a scene added to the build.
    /// </summary>
    public void LoadScene(string scenestring) //Allows a scene to be loaded when clicked on a button object
    {
        SceneManager.LoadScene(scenestring);
    }
}
