using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;



public class RandomClipPlayThing : MonoBehaviour {

	public AudioClip[] clips;
    public AudioMixerGroup outpout;
    public Slider Slicerito;

	public float minPitch = 0.95f;
	public float maxPitch = 1.05f;


		


    public void PlaySound()
    {

        int n = Random.Range(0, clips.Length);

        // Each call adds its own AudioSource so clips can overlap. Destroying it once the clip has
        // played at its pitch keeps the sources from piling up on this object.
        AudioSource source = gameObject.AddComponent<AudioSource>();

        source.clip = clips[n];
        source.outputAudioMixerGroup = outpout;
		source.pitch = Random.Range(minPitch, maxPitch);
        source.volume = Slicerito.value;

        source.Play();

        Destroy(source, clips[n].length / source.pitch);

    }



}
