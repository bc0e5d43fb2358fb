using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Start screen: holding space plays a sound and loads the instructions scene.
/// </summary>
public class PressSpace : MonoBehaviour
{
    public AudioClip play;
    private AudioSource fuenteAudio;
    

    // Start is called before the first frame update
    void Start()
    {
        fuenteAudio = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame the key is held, though the scene load ends this scene.
        if (Input.GetKey("space"))
        {
            fuenteAudio.clip = play;
            // The AudioSource belongs to this scene, so the clip is cut off when the load
            // completes.
            fuenteAudio.Play();
            SceneManager.LoadScene("instrucciones");
        }
    }
}
