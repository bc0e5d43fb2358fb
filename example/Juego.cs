// The host's part, which Unity plays in the real game: builds the four scenes from the game's own
// classes, reads the keys held from standard input, 0.1 s a line, and prints what the screen shows.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Juego
{
    /// <summary>
    /// A line is cut into this many frames of 0.1 / 6 ≈ 0.0167 s, always 0.1 s in all; a key in a
    /// line counts as a new press only in the line's first frame, and only if the previous line
    /// lacked it, as the other five frames find it in previousKeys.
    /// </summary>
    public const int FramesPorLinea = 6;
    const float Velocidad = 5;

    public static void Main()
    {
        Iniciar();
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            // Sounds played during the line's frames are printed first, one line each, so the
            // screen line comes after them.
            Console.WriteLine(Linea(linea));
        }
    }

    /// <summary>Registers the scenes and opens the first.</summary>
    public static void Iniciar()
    {
        // The names must match those the game passes to SceneManager.LoadScene, since EndOfFrame
        // looks the pending name up here and throws for one never registered.
        Engine.AddScene("MenuInicio", MenuInicio);
        Engine.AddScene("instrucciones", Instrucciones);
        Engine.AddScene("nivel 1", Nivel1);
        Engine.AddScene("Dead", () => { });
        Engine.Load("MenuInicio");
    }

    /// <summary>One line of input: the keys held, or the instructions' buttons; returns the screen.</summary>
    public static string Linea(string linea)
    {
        string[] palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Null in every scene but the instructions, which turns both button checks off; the
        // buttons are pressed before any frame runs, so a scene change they request with LoadScene
        // is applied at the end of the first frame and shows in this line's screen.
        intrucciones botones = GameObject.Find("instrucciones")?.GetComponent<intrucciones>();
        if (botones != null && palabras.Contains("skip"))
        {
            botones.skip();
        }
        if (botones != null && palabras.Contains("back"))
        {
            botones.back();
        }
        for (int i = 0; i < FramesPorLinea; i++)
        {
            Engine.Frame(0.1f / FramesPorLinea, palabras);
        }
        return Pantalla();
    }

    static string Pantalla()
    {
        if (Engine.Scene != "nivel 1")
        {
            return Engine.Scene;
        }
        string corazones = string.Join(" ", GameObject.Find("muro").GetComponent<Health>().hearts.Where(h => h.enabled).Select(h => h.sprite.name));
        // Prefabs are not in Engine.Objects, so only arrows in play are listed; invariant
        // formatting keeps the decimal point a dot in every locale, e.g. " | logicaflechaup
        // x=7.25".
        string flechas = string.Concat(Engine.Objects.Where(o => o.tag == "flecha").Select(o => FormattableString.Invariant($" | {o.name} x={o.transform.position.x:0.00}")));
        float fondo = GameObject.Find("fondo").GetComponent<Renderer>().material.mainTextureOffset.x;
        // Needs the objects named muro, fondo and Score that Nivel1 builds; a screen reads like
        // "nivel 1 | Score: 0 | hearts: full full full | fondo 0.00".
        return FormattableString.Invariant($"nivel 1 | {GameObject.Find("Score").GetComponent<TextMeshProUGUI>().text} | hearts: {corazones}{flechas} | fondo {fondo:0.00}");
    }

    static void MenuInicio()
    {
        GameObject menu = new GameObject("MenuInicio");
        menu.AddComponent<MenuInicio>();
        menu.AddComponent<AudioSource>();
        menu.AddComponent<PressSpace>().play = new AudioClip { name = "play" };
    }

    static void Instrucciones()
    {
        new GameObject("instrucciones").AddComponent<intrucciones>();
    }

    static void Nivel1()
    {
        GameObject fondo = new GameObject("fondo");
        fondo.AddComponent<Renderer>().material = new Material { name = "fondo" };
        fondo.AddComponent<fondo>();

        new GameObject("Score").AddComponent<TextMeshProUGUI>().text = "Score: 0";

        // The zone: an arrow (1 wide) is inside both boxes for x between -1 and 1.5, five lines.
        GameObject casilla = new GameObject("casillalimite") { tag = "limite" };
        casilla.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        casilla.AddComponent<logicalimite>();
        GameObject perfect = new GameObject("casillaperfect") { tag = "limite" };
        perfect.transform.position = new Vector3(0.5f, 0, 0);
        perfect.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        perfect.AddComponent<logicalperfect>();

        AudioClip clean = new AudioClip { name = "clean" };
        logicaflecha flecha = Flecha<logicaflecha>();
        // Set on the prefab, which never runs itself; clones get what Instantiate copies from it.
        flecha.velocidad = Velocidad;
        logicaflechadown down = Flecha<logicaflechadown>();
        down.velocidad = Velocidad;
        logicaflechaleft left = Flecha<logicaflechaleft>();
        left.velocidad = Velocidad;
        left.clean = clean;
        logicaflecharight right = Flecha<logicaflecharight>();
        right.velocidad = Velocidad;
        right.clean = clean;
        logicaflechaup up = Flecha<logicaflechaup>();
        up.velocidad = Velocidad;
        up.clean = clean;

        GameObject generador = new GameObject("generador");
        // At x = 10; the tests expect the first arrow between x 9 and 10 once the level opens.
        generador.transform.position = new Vector3(10, 0, 0);
        EnemyGenerator generator = generador.AddComponent<EnemyGenerator>();
        generator.comienzodeltiempo = 2;
        generator.flechas = new[] { flecha.gameObject, down.gameObject, left.gameObject, right.gameObject, up.gameObject };

        GameObject muro = new GameObject("muro");
        muro.transform.position = new Vector3(-4, 0, 0);
        muro.AddComponent<BoxCollider2D>();
        muro.AddComponent<AudioSource>();
        Health health = muro.AddComponent<Health>();
        health.health = 3;
        health.numbOfHearts = 3;
        health.fullHeart = new Sprite { name = "full" };
        health.emptyHeart = new Sprite { name = "empty" };
        health.miss = new AudioClip { name = "miss" };
        // Each heart is a scene object, corazon1 to corazon3; Image is not a MonoBehaviour, so the
        // frame loop never runs it, and Pantalla lists it only while enabled.
        health.hearts = new Image[3];
        for (int i = 0; i < health.hearts.Length; i++)
        {
            health.hearts[i] = new GameObject("corazon" + (i + 1)).AddComponent<Image>();
            health.hearts[i].sprite = health.fullHeart;
        }
        muro.AddComponent<DanoVida>();
    }

    /// <summary>An arrow prefab named after its script, tagged "flecha", with a box and an AudioSource.</summary>
    static T Flecha<T>() where T : MonoBehaviour
    {
        // The prefab and every clone carry the script's type name, e.g. "logicaflechadown", which
        // the screen's arrow list and the tests' key table use; a prefab is outside the scene, so
        // it never starts or updates.
        GameObject prefab = Engine.Prefab(typeof(T).Name);
        prefab.tag = "flecha";
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<AudioSource>();
        return prefab.AddComponent<T>();
    }
}
