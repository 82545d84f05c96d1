/*
 * Activates one randomly chosen object from CV each time RandomCV is called.
 */
using UnityEngine;



public class RandomCanvas : MonoBehaviour {

    public GameObject[] CV;

    GameObject canvasElegido;

	public void RandomCV () {

        int n = Random.Range(0,CV.Length);
        canvasElegido = CV[n];

        canvasElegido.SetActive(true);

    
    }
}
