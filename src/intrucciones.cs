using UnityEngine;
using UnityEngine.SceneManagement;

public class intrucciones : MonoBehaviour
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
    /// skip opens the level; back returns to the start screen.
    /// </summary>
    public void skip()
    {
        SceneManager.LoadScene("nivel 1");
    }
    public void back()
    {
        SceneManager.LoadScene("MenuInicio");
    }
}
