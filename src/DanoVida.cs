/*
 * Each trigger tagged "flecha" costs 10 health and is destroyed, and the "Dead" scene loads once
 * health drops below 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DanoVida : MonoBehaviour
{
    public int PlayerHealth = 30;
    private int damage = 10;


    // Start is called before the first frame update
    void Start()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == ("flecha"))
        {
            PlayerHealth -= damage;
            Destroy(col.gameObject);
        }

        // This runs after any trigger entry; from the default 30, the third arrow leaves 0 and
        // loads the scene.
        if (PlayerHealth < 1)
        {
            SceneManager.LoadScene("Dead");
        }
    }
}
