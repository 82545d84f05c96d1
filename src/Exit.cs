/*
 * Quits the application when Pafuera is invoked, logging a message first.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

    // Use this for initialization
    public void Start () {
	
	}
	public void Pafuera()
    {
        Debug.Log("has quit the game, bro");
        Application.Quit();
    }
}
