/*
 * Animates the main menu in on start: the doll and three cups jump into place with staggered
 * delays, then the text, More and Play objects slide in, with the text and Play pulsing in endless
 * yoyo scale loops. Play1 and More1 each play the click sound and wait half a second before
 * loading scene index 1 or opening a store search page. Escape destroys the sound and ads objects,
 * then quits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

using DG.Tweening;
public class Main_Menu : MonoBehaviour 
{
   public GameObject Doll;
	public GameObject Text;
	public GameObject Play; 
	public GameObject Cup1;
	public GameObject Cup2; 
	public GameObject Cup3;
	public GameObject More;

	void Start () 
	{
		Doll.transform.DOJump (new Vector3 (0.12f, 0.41f, 0), 3f, 1, 1f);
		Cup1.transform.DOJump (new Vector3 (-3.51f, -1.73f, 0), 3f, 1, 1f).SetDelay(0.4f);

		Cup2.transform.DOJump (new Vector3 (-3.29f, 0.57f, 0), 3f, 1, 1f).SetDelay(0.6f);

		Cup3.transform.DOJump (new Vector3 (3.13f, -0.22f, 0), 3f,  1, 1f).SetDelay(0.8f);
		Text.transform.DOMove (new Vector3 (0.05f, 0.63f, 0), 0.7f).SetDelay (1.3f);
		Text.transform.DOScale (new Vector3 (0.95f, 0.95f, 0), 0.7f).SetEase (Ease.OutBack).SetLoops (-1, LoopType.Yoyo);
		More.transform.DOMove(new Vector3(2.28f,1.84f,0),0.7f).SetDelay(1.4f);

		Play.transform.DOMove (new Vector3 (-1.9f, 3.23f, 0), 0.7f).SetDelay(1.7f);
		Play.transform.DOScale (new Vector3 (0.9f,0.9f,0), 0.7f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);


	// Checks isPlaying first so a track that is already playing is not restarted from the
	// beginning.
	if (GameObject.Find ("Bg_Sound").GetComponent<AudioSource> ().isPlaying == false) {
		GameObject.Find ("Bg_Sound").GetComponent<AudioSource> ().Play ();
		}
		// Started by name, so StopCoroutine with the same string can stop it.
		StartCoroutine ("Jump_It");
    

	}

	IEnumerator Play1()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
 	   SceneManager.LoadScene(1);
	}
	IEnumerator More1()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.OpenURL("https://play.google.com/store/search?q=examplepublisher");
	}
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{

			Destroy (GameObject.Find ("Bg_Sound"));
			Destroy (GameObject.Find ("ADsinit"));

			Application.Quit();
		}

	}

}
