/*
 * Raises the Animator's Aleatorio bool on demand, and a coroutine lowers it again after Time
 * seconds so the animation can be triggered again.
 */
using UnityEngine;
using System.Collections;

public class Imagen : MonoBehaviour
{
    public Animator Anim;
    public float Time;


    void Start()
    {

    }


    public void Aleatorio()
    {
        Anim.SetBool("Aleatorio", true);
        StartCoroutine("Esperar");
    }


    IEnumerator Esperar()
    {
        yield return new WaitForSeconds(Time);
        Anim.SetBool("Aleatorio", false);


    }
}
