/*
 * Shows hearts from two counters: slots below health get the full sprite, slots below numbOfHearts
 * stay enabled, and each arrow trigger removes one heart slot and plays the miss clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    public int health;
    public int numbOfHearts;
    public Image[] hearts;
    public Sprite fullHeart;
    public Sprite emptyHeart;
    public AudioClip miss;
    private AudioSource fuenteAudio;
    

    // Start is called before the first frame update
    void Start()
    {
        // OnTriggerEnter2D plays through this source, so an AudioSource must sit on the same
        // object.
        fuenteAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The cap ties health to the heart count, so health 3 with 3 hearts becomes 2 and 2 on the
        // frame after a hit.
        if (health > numbOfHearts)
        {
            health = numbOfHearts;
        }
        for (int i = 0; i < hearts.Length; i++)
        {
            if (i < health)
            {
                hearts[i].sprite = fullHeart;

            }
            else hearts[i].sprite = emptyHeart;

            if (i < numbOfHearts)
            {
                hearts[i].enabled = true;
            }

            else hearts[i].enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == ("flecha"))
        {
            numbOfHearts--;
            fuenteAudio.clip = miss;
            fuenteAudio.Play();
        }
    }
}
