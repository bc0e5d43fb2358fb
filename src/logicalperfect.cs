using UnityEngine;

using TMPro;

/// <summary>
/// Same shape as logicalimite, with its own separate score.
/// </summary>
public class logicalperfect : MonoBehaviour
{
    public int score;
    public TextMeshProUGUI texto;
    public int contador;
    public bool adentro;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a "Score" object with a TextMeshProUGUI in the scene.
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
