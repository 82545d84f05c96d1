/*
 * Counts points out of three, updates the score label and shows the one of four images that
 * matches the count. GanarPunto adds a point and refreshes the label and image, Actualizado picks
 * a closing message from the score, and Reseteando returns everything to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puntos : MonoBehaviour
{
    public int puntos;

    public Text textoPuntos;
    public Text TextoFinal;
    public int Puntuacionfinal;

    public GameObject Img00;
    public GameObject Img01;
    public GameObject Img02;
    public GameObject Img03;




    public void GanarPunto()
    {
        puntos += 1;

        // The label fixes the maximum at 3, which matches the four images for scores 0 to 3.
        textoPuntos.text = "Aciertos:        " + puntos.ToString()+ "/3";

        Imageneando();
    }

    public void Actualizado()
    {
        
        // These checks have no else, so the last one that matches wins: a score of 2 passes the
        // first three tests and keeps the third message. A negative score gets the first message,
        // and a score above 3 gets the last.
        if (puntos <= 0)
        {
            TextoFinal.text = "Eres milenial, ¿verdad?";
        }

        if (puntos >= 1)
        {
            TextoFinal.text = "Tienes familia de los 80´s";
        }

        if (puntos >= 2)
        {
            TextoFinal.text = "Parece que viviste sobre los 80´s";
        }

        if (puntos >= 3)
        {
            TextoFinal.text = "Viviste la movida de los 80´s de primerísima mano";
        }
    }

    /// <summary>
    /// For a score above 3 no branch matches, so the image that was shown before stays visible.
    /// </summary>
    void Imageneando()
    {
        if (puntos.Equals(0))
        {
            Img00.gameObject.SetActive(true);
            Img01.gameObject.SetActive(false);
            Img02.gameObject.SetActive(false);
            Img03.gameObject.SetActive(false);



        }

        if (puntos.Equals(1))
        {
            Img00.gameObject.SetActive(false);
            Img01.gameObject.SetActive(true);
            Img02.gameObject.SetActive(false);
            Img03.gameObject.SetActive(false);

        }

        if (puntos.Equals(2))
        {
            Img00.gameObject.SetActive(false);
            Img01.gameObject.SetActive(false);
            Img02.gameObject.SetActive(true);
            Img03.gameObject.SetActive(false);

        }

        if (puntos.Equals(3))
        {
            Img00.gameObject.SetActive(false);
            Img01.gameObject.SetActive(false);
            Img02.gameObject.SetActive(false);
            Img03.gameObject.SetActive(true);

        }

    }

    public void Reseteando()
    {
        puntos = 0;

        textoPuntos.text = "Aciertos:        " + puntos + "/3";

        Img00.gameObject.SetActive(true);
        Img01.gameObject.SetActive(false);
        Img02.gameObject.SetActive(false);
        Img03.gameObject.SetActive(false);



    }
        }
