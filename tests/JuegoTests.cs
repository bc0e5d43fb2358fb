/*
 * Drives the game through Juego.Linea as the host does, one 0.1 s line at a time, and catches
 * standard output, where AudioSource.Play prints clip names. xUnit builds a new instance for each
 * test, so the constructor redirects output and calls Iniciar again, and every test starts at the
 * menu. Mientras and Hasta play lines until a condition ends, failing after 100 lines instead of
 * hanging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// One class: the scenes and the stand-in's frame loop are shared, so the tests run one at a time.
public class JuegoTests
{
    /// <summary>
    /// The key word each arrow is scored with, keyed by the arrow's name, which is its script's
    /// type name; logicaflecha and logicaflechaleft share "q".
    /// </summary>
    static readonly Dictionary<string, string> Teclas = new Dictionary<string, string>
    {
        ["logicaflecha"] = "q", ["logicaflechaleft"] = "q", ["logicaflecharight"] = "w", ["logicaflechaup"] = "e", ["logicaflechadown"] = "down",
    };
    readonly StringWriter sonidos = new StringWriter();

    public JuegoTests()
    {
        Console.SetOut(sonidos);
        Juego.Iniciar();
    }

    /// <summary>
    /// "space" at the menu opens the instructions and "skip" opens the level; clearing drops the
    /// sounds of these two lines, so tests count only what follows.
    /// </summary>
    void AlNivel1()
    {
        Juego.Linea("space");
        Juego.Linea("skip");
        sonidos.GetStringBuilder().Clear();
    }

    static GameObject Primera() => Engine.Objects.FirstOrDefault(o => o.tag == "flecha");

    /// <summary>Plays lines with those keys while seguir holds, a hundred at most; returns the last screen.</summary>
    static string Mientras(Func<bool> seguir, string teclas = "")
    {
        string pantalla = null;
        for (int i = 0; i < 100 && seguir(); i++)
        {
            pantalla = Juego.Linea(teclas);
        }
        // Fails the test when the condition still holds after 100 lines, 10 s of game time.
        Assert.False(seguir());
        return pantalla;
    }

    /// <summary>Lets time pass until there is an arrow and the oldest one's x is below x.</summary>
    static GameObject Hasta(float x)
    {
        Mientras(() => Primera() == null || Primera().transform.position.x >= x);
        return Primera();
    }

    static string Score() => GameObject.Find("Score").GetComponent<TMPro.TextMeshProUGUI>().text;

    [Fact]
    public void EspacioSuenaYAbreInstrucciones()
    {
        Assert.Equal("MenuInicio", Juego.Linea(""));
        Assert.Equal("instrucciones", Juego.Linea("space"));
        Assert.Equal("play" + Environment.NewLine, sonidos.ToString());
    }

    [Fact]
    public void SkipAbreNivel1YBackVuelveAlMenu()
    {
        Juego.Linea("space");
        Assert.Equal("MenuInicio", Juego.Linea("back"));
        Juego.Linea("space");
        Assert.StartsWith("nivel 1 | Score: 0 | hearts: full full full", Juego.Linea("skip"));
    }

    [Fact]
    public void UnaFlechaCadaDosSegundosHaciaLaIzquierda()
    {
        AlNivel1();
        GameObject primera = Primera();
        Assert.Contains(primera.name, Teclas.Keys);
        float x = primera.transform.position.x;
        Assert.InRange(x, 9, 10);
        for (int i = 0; i < 19; i++)
        {
            Juego.Linea("");
        }
        Assert.Single(Engine.Objects, o => o.tag == "flecha");
        // 19 lines are 1.9 s; at 5 units a second that is 9.5 units, compared to three decimals to
        // allow for float rounding.
        Assert.Equal(x - 9.5f, primera.transform.position.x, 3);
        Juego.Linea("");
        Juego.Linea("");
        Assert.Equal(2, Engine.Objects.Count(o => o.tag == "flecha"));
    }

    [Fact]
    public void SuTeclaEnLaZonaPuntuaYQuitaLaFlecha()
    {
        AlNivel1();
        // Below x = 1.2 the arrow is well inside the zone, which spans x from -1 to 1.5.
        GameObject flecha = Hasta(1.2f);
        Assert.Equal("Score: 0", Score());
        Juego.Linea(Teclas[flecha.name]);
        Assert.Equal("Score: 100", Score());
        Assert.DoesNotContain(flecha, Engine.Objects);
        string clean = flecha.name == "logicaflecha" || flecha.name == "logicaflechadown" ? "" : "clean" + Environment.NewLine;
        Assert.Equal(clean + clean, sonidos.ToString());
    }

    [Fact]
    public void TeclasFueraDeLaZonaNoPuntuan()
    {
        AlNivel1();
        GameObject flecha = Primera();
        // Checked before each line, so the last line played starts just above 2.7 and, at 0.5
        // units a line, ends just above 2.2, right of x = 2 where the arrow first meets the
        // perfect box.
        Mientras(() => Engine.Objects.Contains(flecha) && flecha.transform.position.x > 2.7f, "q w e down");
        Assert.Equal("Score: 0", Score());
        Assert.Contains(flecha, Engine.Objects);
    }

    [Fact]
    public void DownSoloPuntuaConUnaPulsacionNueva()
    {
        AlNivel1();
        GameObject flecha = Hasta(2.5f);
        // Until the oldest arrow near the zone is a down arrow, score each other one with its key
        // and wait for the next, at most 60 times.
        for (int i = 0; i < 60 && flecha.name != "logicaflechadown"; i++)
        {
            Juego.Linea(Teclas[Hasta(1.2f).name]);
            flecha = Hasta(2.5f);
        }
        Assert.Equal("logicaflechadown", flecha.name);
        logicalimite casilla = GameObject.Find("casillalimite").GetComponent<logicalimite>();
        int antes = casilla.score;
        // Down is held without a break from before the zone to inside it; GetKeyDown is true only
        // when down was absent the frame before, so the held key adds nothing.
        Mientras(() => Engine.Objects.Contains(flecha) && flecha.transform.position.x >= 1.2f, "down");
        Juego.Linea("down");
        Assert.Equal(antes, casilla.score);
        Assert.Contains(flecha, Engine.Objects);
        Juego.Linea("");
        Juego.Linea("down");
        Assert.Equal(antes + 100, casilla.score);
        Assert.DoesNotContain(flecha, Engine.Objects);
    }

    [Fact]
    public void CadaFlechaPerdidaCuestaUnCorazonYLaTerceraAbreDead()
    {
        AlNivel1();
        Health health = GameObject.Find("muro").GetComponent<Health>();
        string pantalla = null;
        for (int perdidas = 1; perdidas <= 3; perdidas++)
        {
            // Waits, with no key held, for output to end with a "miss" line; after the first and
            // second, health, enabled hearts and the screen each count down by one.
            pantalla = Mientras(() => !sonidos.ToString().EndsWith("miss" + Environment.NewLine));
            if (perdidas < 3)
            {
                Assert.StartsWith("nivel 1", pantalla);
                Assert.Equal(3 - perdidas, health.health);
                Assert.Equal(3 - perdidas, health.hearts.Count(h => h.enabled));
                Assert.Contains("hearts: " + string.Join(" ", Enumerable.Repeat("full", 3 - perdidas)) + " |", pantalla);
            }
            sonidos.GetStringBuilder().Clear();
        }
        // The third miss's line already shows the Dead screen.
        Assert.Equal("Dead", pantalla);
    }

    [Fact]
    public void ElFondoAvanzaCadaVezMasRapido()
    {
        AlNivel1();
        Material material = GameObject.Find("fondo").GetComponent<Renderer>().material;
        float antes = material.mainTextureOffset.x;
        Juego.Linea("");
        float paso1 = material.mainTextureOffset.x - antes;
        antes = material.mainTextureOffset.x;
        Juego.Linea("");
        float paso2 = material.mainTextureOffset.x - antes;
        Assert.True(paso1 > 0 && paso2 > paso1);
    }
}
