/*
 * Plays a button's animation, then after a delay swaps UI canvases or quits. Each public handler
 * raises one Animator bool and starts a named coroutine. After Time seconds, that coroutine lowers
 * its group of bools and hides CanvasOcultado before showing CanvasMostrado, or for Stop, quits
 * the application.
 */
using UnityEngine;
using System.Collections;

public class AbriCanvas : MonoBehaviour
{

    public GameObject CanvasMostrado;
    public GameObject CanvasOcultado;
    public Animator Anim;
    /// <summary>
    /// Delay in seconds before the animation flags are reset; all three coroutines use it.
    /// </summary>
    public float Time;


    public void Aleatorio()
    {
        Anim.SetBool("Aleatorio", true);
        // The coroutine is started by its string name, so renaming Esperar01 breaks every handler
        // that passes this string.
        StartCoroutine("Esperar01");
    }

    public void Momentos()
    {
        Anim.SetBool("Momentos", true);
        StartCoroutine("Esperar01");
    }

    public void Opciones()
    {
        Anim.SetBool("Opciones", true);
        StartCoroutine("Esperar01");
    }
    public void Preguntas()
    {
        Anim.SetBool("Preguntas", true);
        StartCoroutine("Esperar01");
    }
    public void Facebook()
    {
        Anim.SetBool("Facebook", true);
        StartCoroutine("Esperar02");
    }
    public void Play()
    {
        Anim.SetBool("Play", true);
        StartCoroutine("Esperar02");
    }
    public void RWD()
    {
        Anim.SetBool("RWD", true);
        StartCoroutine("Esperar02");
    }
    public void Stop()
    {
        Anim.SetBool("Stop", true);
        StartCoroutine("EsperarStop");
    }

    IEnumerator Esperar01()
    {
        yield return new WaitForSeconds(Time);
        // All four flags are cleared, not only the one that was raised, so any of the four
        // handlers can share this coroutine.
        Anim.SetBool("Aleatorio", false);
        Anim.SetBool("Momentos", false);
        Anim.SetBool("Opciones", false);
        Anim.SetBool("Preguntas", false);
        // Hiding runs before showing, so if both fields refer to the same object it ends up
        // active.
        OcultarCanvas();
        MostrarCanvas();


    }
    IEnumerator Esperar02()
    {
        yield return new WaitForSeconds(Time);
        Anim.SetBool("Facebook", false);
        Anim.SetBool("Play", false);
        Anim.SetBool("RWD", false);
        OcultarCanvas();
        MostrarCanvas();


    }

    IEnumerator EsperarStop()
    {
        yield return new WaitForSeconds(Time);
        Anim.SetBool("Stop", false);
        Debug.Log("has quit the game, Bro");
        Application.Quit();
    }

    void MostrarCanvas()
    {
        CanvasMostrado.gameObject.SetActive(true);
    }

    void OcultarCanvas()
    {
        CanvasOcultado.gameObject.SetActive(false);
    }
}
