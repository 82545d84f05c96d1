using UnityEngine;

public class AbrirPágina001 : MonoBehaviour {

    // Use this for initialization
    public void Start () {
        
    }
    /// <summary>
    /// Opens the social page through the platform's URL handler.
    /// </summary>
    public void Facebook()
    {
        Application.OpenURL("http://m.facebook.com/example-page/");
    }

	// Update is called once per frame
	public void Update () {
	
	}
}
