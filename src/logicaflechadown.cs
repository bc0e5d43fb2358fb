/*
 * Slides an arrow against its local right axis, counts the "limite" triggers it overlaps in
 * contador, and adds 100 to the score on "casillalimite" when the down arrow key is pressed while
 * two overlap.
 */
using TMPro;
using UnityEngine;

public class logicaflechadown : MonoBehaviour
{
    public float velocidad;
    public int contador;
    public bool adentro;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // velocidad is in units per second; at 4 and 50 frames per second the arrow moves 0.08
        // units per frame.
        transform.position = transform.position + transform.right * -velocidad * Time.deltaTime;
        if (contador == 2)
        {
            adentro = true;
        }
        else
        {
            adentro = false;
        }
        // GetKeyDown is true only on the frame of the press, so a key held down before the arrow
        // is inside both zones never scores.
        if (Input.GetKeyDown(KeyCode.DownArrow) && adentro)
        {
            GameObject.Find("casillalimite").GetComponent<logicalimite>().score += 100;
            GameObject.Find("casillalimite").GetComponent<logicalimite>().texto.text = "Score: " + GameObject.Find("casillalimite").GetComponent<logicalimite>().score.ToString();
            Destroy(gameObject);
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "limite")
        {
            contador++;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "limite")
        {
            contador--;
        }
    }
   
}
