using UnityEngine;

/// <summary>
/// Scrolls the material's texture sideways and speeds up the scroll over time.
/// </summary>
public class fondo : MonoBehaviour
{

    public float Speed = 1.5f;
    private float CurrentSpeed;
    public float step = 0.5f;

    private Vector2 FondoPos;
    

    // Start is called before the first frame update
    void Start()
    {
        // Working copy so Speed stays the inspector's starting value while CurrentSpeed grows.
        CurrentSpeed = Speed;
    }

    // Update is called once per frame
    void Update()
    {
        MoveFondo();
    }
    void MoveFondo()
    {
        FondoPos += new Vector2(Time.deltaTime * CurrentSpeed, 0);
        // Speed rises linearly: with Speed 1.5 and step 0.5, after 10 seconds the scroll runs at
        // 6.5 units per second.
        CurrentSpeed += step * Time.deltaTime;
        // Accessing .material creates a per-renderer material instance, so the offset does not
        // change the shared asset.
        GetComponent<Renderer>().material.mainTextureOffset = FondoPos;
    }
}
