/*
 * Moves an arrow against its local right axis, plays the clean clip on each "limite" trigger it
 * enters, and counts those overlaps in contador; holding W while two overlap adds 100 to the score
 * kept on "casillalimite".
 */
using TMPro;
using UnityEngine;

public class logicaflecharight : MonoBehaviour
{
    public float velocidad;
    public int contador;
    public bool adentro;
    public AudioClip clean;
    private AudioSource fuenteAudio;

    // Start is called before the first frame update
    void Start()
    {
        fuenteAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + transform.right * -velocidad * Time.deltaTime;
        if (contador == 2)
        {
            adentro = true;
        }
        else
        {
            adentro = false;
        }
        // Destroying the arrow right after scoring limits it to one award of 100, even though the
        // key stays held.
        if (Input.GetKey("w") && adentro)
        {
            GameObject.Find("casillalimite").GetComponent<logicalimite>().score += 100;
            GameObject.Find("casillalimite").GetComponent<logicalimite>().texto.text = "Score: " + GameObject.Find("casillalimite").GetComponent<logicalimite>().score.ToString();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// The sound plays per entry, so an arrow crossing two zones plays clean twice.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "limite")
        {
            contador++;
            fuenteAudio.clip = clean;
            fuenteAudio.Play();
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
