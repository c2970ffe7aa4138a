using UnityEngine;

/// <summary>
/// Keeps the background music playing across scene loads.
/// </summary>
public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
