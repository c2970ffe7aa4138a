/*
 * Runs one scripted scene with DOTween: Start moves the bowl and indicator into place, Click_Door
 * opens the door and makes the bowl draggable, Move_Bowl brings the bowl in and enables the On
 * button, and Click_Btn starts the timer. While Start_Bar is false, Update keeps filling Image2;
 * at full it closes the door, shows Next and plays the finish effects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Scene3 : MonoBehaviour
{
	public GameObject Bowl2,Door,Ind,On,Image2,Bar,Next;
	/// <summary>
	/// True means the fill is idle; Click_Btn clears it, and Update sets it again once the fill is
	/// full.
	/// </summary>
	public bool Start_Bar;

	void Start ()
	{
		Start_Bar = true;
		Bowl2.transform.DOMove (new Vector3 (-0.4557943f, -2.067732f, 0f), 0.6f).SetEase (Ease.Linear).SetDelay (0.5f);
		Ind.transform.DOMove (new Vector3 (-2.47f, 1.57f, 0), 0.3f).SetEase (Ease.Linear).SetDelay (0.3f);
		// A loop count of -1 repeats forever, and Yoyo swings the scale back and forth.
		Ind.transform.DOScale (new Vector3 (-1.7f, 1.7f, 0), 0.5f).SetEase (Ease.OutBack).SetLoops (-1, LoopType.Yoyo);
		Next.transform.DOScale (new Vector3 (1.3f,1.3f, 0), 0.5f).SetEase (Ease.OutBack).SetLoops (-1, LoopType.Yoyo);
		AdsHandler.Instance.ShowChartbost ();
	}

	void Click_Door()
	{
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		Ind.transform.DOPause();
		// Disabling the button keeps a second click from replaying the door sequence.
		Door.GetComponent<tk2dButton> ().enabled = false;
		Door.transform.DOMove (new Vector3 (3.57f, 1.67f, 0f), 0.8f).SetEase (Ease.Linear);
		Ind.transform.DOMove (new Vector3 (-2.47f, -2.05f, 0), 0.2f).SetEase (Ease.Linear);
		// The 0.3 s delay lets the 0.2 s move down finish before this move loops from the top
		// forever.
		Ind.transform.DOMove (new Vector3 (-2.47f, 1.57f, 0), 0.8f).SetEase (Ease.Linear).SetDelay (0.3f)
			.SetLoops(-1,LoopType.Restart);
		Bowl2.AddComponent<Drag>();
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
	}


	public void Move_Bowl()
	{
		Ind.transform.DOPause();
		Bowl2.transform.DOMove (new Vector3 (-0.32f, 1.59f, 0f), 0.7f);
		Ind.transform.DOMove (new Vector3 (0.8f, 3.27f, 0), 0.7f);
		Door.transform.DOMove (new Vector3 (-0.34f, 1.67f, 0f), 0.7f).SetDelay (0.3f);
		Ind.transform.DOScale (new Vector3 (-1.7f, 1.7f, 0), 0.5f).SetEase (Ease.OutBack).SetLoops (-1, LoopType.Yoyo);
		On.GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
	}

	 void Click_Btn()
	{
		Ind.transform.DOMove (new Vector3 (5.8f, 3.27f, 0), 0.7f);
		On.GetComponent<tk2dButton> ().enabled = false;
		Bar.transform.DOMove (new Vector3 (1.26f, 3.651f, 0), 8.2f).SetEase (Ease.Linear).SetDelay(0.3f);
		Start_Bar = false;
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		StartCoroutine ("Play_Anim");
	}

	IEnumerator Play_Anim()
	{
		yield return new WaitForSeconds (2f);
		Bowl2.GetComponent<tk2dSpriteAnimator>().Play();
	}
		
	/// <summary>
	/// Each run adds 0.002 once after 0.2 s, so 500 completed runs take the fill from 0 to 1.
	/// </summary>
	IEnumerator Fill_It()
	{
		yield return new WaitForSeconds (0.2f);
		Image2.GetComponent<Image> ().fillAmount += 0.002f;
	}

	IEnumerator GoNext()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (4);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			SceneManager.LoadScene (2);

		if (!Start_Bar) {
			// A new Fill_It starts every frame while filling, so at 60 frames per second full
			// takes about 500 frames, roughly 8.5 seconds.
			StartCoroutine ("Fill_It");
			if (Image2.GetComponent<Image> ().fillAmount >= 1f && !Start_Bar) {
				// Setting the flag here stops new Fill_It runs and keeps this block from running
				// again.
				Start_Bar = true;
				Door.transform.DOMove (new Vector3 (3.57f, 1.67f, 0f), 0.3f).SetEase (Ease.Linear);
				Bowl2.transform.DOMove (new Vector3 (-0.4557943f, -2.067732f, 0f), 0.3f).SetEase (Ease.Linear).SetDelay (0.6f);
				Door.transform.DOMove (new Vector3 (-0.34f, 1.67f, 0f), 0.7f).SetDelay (0.3f).SetDelay (0.9f);
				Next.transform.DOMove (new Vector3 (2.38f, 1.31f, -1f), 0.5f).SetEase (Ease.Linear).SetDelay (0.3f);
				GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("Clapping_S").GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
