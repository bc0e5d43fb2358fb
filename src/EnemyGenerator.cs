using UnityEngine;

/// <summary>
/// Spawns one randomly chosen arrow prefab at this object's position every comienzodeltiempo
/// seconds.
/// </summary>
public class EnemyGenerator : MonoBehaviour
{
    public GameObject[] flechas;
    /// <summary>
    /// Starts at zero, so the first arrow spawns on the first frame.
    /// </summary>
    private float tiempoentreflechas;
    public float comienzodeltiempo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (tiempoentreflechas <= 0)
        {
            // The int overload of Random.Range excludes the upper bound, so every index is valid;
            // an empty array still fails here.
            int randEnemy = Random.Range(0, flechas.Length);
            Instantiate(flechas[randEnemy], transform.position, Quaternion.identity);
            // Any time overshoot past zero is discarded, so intervals drift slightly longer than
            // comienzodeltiempo.
            tiempoentreflechas = comienzodeltiempo;
        }
        else
        {
            tiempoentreflechas -= Time.deltaTime;
        }
    }
}
