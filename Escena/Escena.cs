// The start: plays Unity's part. It builds in code the two canvases that the scene would hold, with the scripts
// on them and their fields set as the editor would (art and sound are blank placeholders), lets the engine call
// each Start, then reads typed lines: "Objeto Método" presses a button, "espera N" lets N seconds pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class Escena
{
    readonly Dictionary<string, GameObject> objetos = new Dictionary<string, GameObject>();

    public bool Terminada { get; private set; }

    public Escena()
    {
        Application.quitting += () => Terminada = true;

        GameObject menu = Objeto("Menu", true);
        GameObject juego = Objeto("Juego", false);

        AbriCanvas abriCanvas = menu.AddComponent<AbriCanvas>();
        abriCanvas.Anim = menu.AddComponent<Animator>();
        abriCanvas.Time = 1;
        abriCanvas.CanvasOcultado = menu;
        abriCanvas.CanvasMostrado = juego;
        menu.AddComponent<AbrirPágina001>();
        menu.AddComponent<Exit>();
        menu.AddComponent<Banercillo>();
        menu.AddComponent<Purchaser>();

        Puntos puntos = juego.AddComponent<Puntos>();
        puntos.textoPuntos = Objeto("TextoPuntos", true).AddComponent<Text>();
        puntos.TextoFinal = Objeto("TextoFinal", true).AddComponent<Text>();
        puntos.Img00 = Objeto("Img00", true);
        puntos.Img01 = Objeto("Img01", false);
        puntos.Img02 = Objeto("Img02", false);
        puntos.Img03 = Objeto("Img03", false);

        Timer timer = juego.AddComponent<Timer>();
        timer.timerText = Objeto("TextoTimer", true).AddComponent<Text>();
        timer.startingTime = 60;
        timer.count = 60;

        juego.AddComponent<RandomCanvas>().CV = new[] { Objeto("Pregunta1", false), Objeto("Pregunta2", false), Objeto("Pregunta3", false) };

        Imagen imagen = juego.AddComponent<Imagen>();
        imagen.Anim = Objeto("Imagen", true).AddComponent<Animator>();
        imagen.Time = 1;

        RandomClipPlayThing sonido = juego.AddComponent<RandomClipPlayThing>();
        sonido.clips = new[] { new AudioClip { name = "Sonido1", length = 0.5f }, new AudioClip { name = "Sonido2", length = 1.5f } };
        sonido.outpout = new AudioMixerGroup { name = "Efectos" };
        sonido.Slicerito = Objeto("Volumen", true).AddComponent<Slider>();
        sonido.Slicerito.value = 0.8f;

        Engine.Advance(0);
    }

    GameObject Objeto(string nombre, bool activo)
    {
        GameObject objeto = new GameObject(nombre);
        if (!activo) objeto.SetActive(false);
        return objetos[nombre] = objeto;
    }

    public GameObject Busca(string nombre) => objetos.TryGetValue(nombre, out GameObject objeto) ? objeto : null;

    /// <summary>
    /// "Objeto Método" calls, as a button's On Click list would, every component of Objeto that has a public
    /// method of that name; "espera N" lets N seconds pass. Anything else is reported in one line.
    /// </summary>
    public void Orden(string linea)
    {
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool hecho = false;
        if (partes.Length == 2 && partes[0] == "espera" && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos) && segundos >= 0)
        {
            Engine.Advance(segundos);
            hecho = true;
        }
        else if (partes.Length == 2 && Busca(partes[0]) is GameObject objeto)
        {
            foreach (Component componente in objeto.GetComponents<Component>())
            {
                MethodInfo metodo = componente.GetType().GetMethod(partes[1], Type.EmptyTypes);
                if (metodo == null) continue;
                metodo.Invoke(componente, null);
                hecho = true;
            }
        }
        if (!hecho) Console.WriteLine("Orden desconocida: " + linea);
    }

    static void Main()
    {
        Escena escena = new Escena();
        string linea;
        while (!escena.Terminada && (linea = Console.ReadLine()) != null) escena.Orden(linea);
    }
}
