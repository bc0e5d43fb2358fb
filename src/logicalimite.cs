using TMPro;
using UnityEngine;

/// <summary>
/// Holds the shared score that the arrow scripts add to and display.
/// </summary>
public class logicalimite : MonoBehaviour
{
    public int score;
    public TextMeshProUGUI texto;
    public int contador;
    public bool adentro;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a "Score" object with a TextMeshProUGUI in the scene; arrows write through this
        // reference.
        texto = GameObject.Find("Score").GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing shown here changes contador, so adentro only becomes true if set from outside.
        if (contador == 2)
        {
            adentro = true;
        }
        else
        {
            adentro = false;
        }
    }
}
