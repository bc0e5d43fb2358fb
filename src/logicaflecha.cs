/*
 * Moves an arrow against its local right axis and adds 100 points if Q is held while it overlaps
 * two "limite" triggers at once; the enter and exit callbacks keep contador as the count of those
 * triggers.
 */
using TMPro;
using UnityEngine;

public class logicaflecha : MonoBehaviour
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
        transform.position = transform.position + transform.right * -velocidad * Time.deltaTime;
        // One zone alone leaves adentro false, so scoring needs the arrow inside both.
        if (contador == 2)
        {
            adentro = true;
        }
        else
        {
            adentro = false;
        }
        if (Input.GetKey("q") && adentro)
        {
            // The total lives on "casillalimite"; a score of 100 becomes 200 and the text reads
            // "Score: 200".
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
