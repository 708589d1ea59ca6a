using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the song and the dancing startDelay seconds after the scene starts.
/// </summary>
public class StartSong : MonoBehaviour {

	// The dancer's Animator; CharacterSpawnHandler sets it
	public Animator player;

	// Seconds to wait, so every Start has run before the song begins
	public float startDelay;

	void Start () {
		StartCoroutine("StartDelay");
	}

	public IEnumerator StartDelay()
	{
		yield return new WaitForSeconds(startDelay);
		GetComponent<GuitarGameplay>().StartPlaying();
		player.SetBool("dancing", true);
	}
}
