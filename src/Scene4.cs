/*
 * Runs a staged cake-decorating scene. The player rubs mask pieces off the cake, picks a frosting,
 * steps through panels with the Next button, places decorations and finally taps the cake to take
 * bites. Update polls two counters, Count for rubbed masks and Count_eat for bites, and each is
 * pushed past its trigger value so its block runs only once. Click_Next moves through its stages
 * with Count_Click. Six GameManager flags are set true in Start, and once all of them are cleared
 * elsewhere, Update shows the Next button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class Scene4 : MonoBehaviour
{

    public GameObject Cake1, Cake2;
	/// <summary>
	/// Indexed by a 1-based frosting number, so both Select_Frok and the Count==340 block read
	/// Froks[n-1].
	/// </summary>
	public Sprite[] Froks;

	/// <summary>
	/// Number of mask pieces rubbed away; 340 triggers the frosting stage, after which it is set to
	/// 341, and Select_Frok resets it to 0.
	/// </summary>
	int Count;
	/// <summary>
	/// Stays 0 until Select_Frok runs; at the 340 trigger, 0 picks White_Frok and keeps Next
	/// hidden.
	/// </summary>
	int Frok_Val;

	public GameObject[] Panel;

	public Sprite White_Frok;

	public GameObject Ind,Next;
	/// <summary>
	/// Stage of Click_Next: 0, 1 and 2 each run one branch; from 3 on, a click only plays the sound
	/// and hides Next.
	/// </summary>
	int Count_Click;

	public GameObject[] Buttons;

	public GameObject Eat;
	/// <summary>
	/// Biting is allowed only while this is false; the third Click_Next stage clears it.
	/// </summary>
	bool Eat_It;

	public Vector3 Position;

	public GameObject Replay, Home, Eat_again, Rate,EatTxt;
	/// <summary>
	/// Counts bites; at 20 Update shows the end buttons and sets 21 so that happens once.
	/// </summary>
	int Count_eat;

	public Vector3[] IndPos;
  
	void Awake()
	{
		// Each mask child starts at sortingOrder 4; a rubbed piece is raised to 20.
		for(int i=0;i<GameObject.Find("Masks").transform.childCount;i++)
		{
			GameObject.Find("Masks").transform.GetChild(i).GetComponent<Renderer>().sortingOrder=4;
		}
	}




	// Use this for initialization
void Start()
{
	Count=0;
	Frok_Val=0;
	Count_Click=0;
	Count_eat=0;

	// Update waits until all six of these are false before revealing Next.
	GameManager.Instance.Blt=true;
	GameManager.Instance.Bket=true;
	GameManager.Instance.Hair=true;
	GameManager.Instance.Crwn=true;
	GameManager.Instance.Flwr=true;
	GameManager.Instance.Brdr=true;

	Eat_It=true;

	GameManager.Instance.Call_Nxt=true;

		Cake2.transform.DOMove(new Vector3(0.08f,-1.24f,0),0.4f).SetEase(Ease.Linear).SetDelay(0.3f);
		Ind.transform.DOMove(new Vector3(1.18f,-2.06f,-1),0.3f).SetEase(Ease.Linear).SetDelay(0.7f);
		// Starts after a 1s delay, just as the previous move ends (0.7s delay + 0.3s), then
		// bounces between y -2.06 and 0.51 forever.
		Ind.transform.DOMove(new Vector3(1.18f,0.51f,-1),0.9f).SetDelay(1).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
		Next.transform.DOScale(new Vector3(1.3f,1.3f,0),0.5f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutBack);
		EatTxt.transform.DOScale(new Vector3(0.95f,0.95f,0),0.5f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InOutBack);
}

	/// <summary>
	/// frok is 1-based. Froks[frok-1] needs 1 &lt;= frok &lt;= Froks.Length, and 0 would index -1.
	/// </summary>
	public void Select_Frok(int frok)
	{
		Frok_Val=frok;
		// Resetting Count together with re-enabling the mask colliders below lets the rubbing
		// stage be played again with the new frosting.
		Count=0;

		Panel[0].SetActive(false);

		// For example, frok=1 shows Froks[0].
		Cake1.GetComponent<SpriteRenderer>().sprite=Froks[frok-1];

		for(int i=0;i<GameObject.Find("Masks").transform.childCount;i++)
		{
			GameObject.Find("Masks").transform.GetChild(i).GetComponent<Renderer>().sortingOrder=4;
			GameObject.Find("Masks").transform.GetChild(i).GetComponent<BoxCollider>().enabled=true;
		}

		Ind.transform.DOMove(new Vector3(1.18f,-2.06f,-1),0.3f).SetEase(Ease.Linear).SetDelay(0.7f);
		Ind.transform.DOMove(new Vector3(1.18f,0.51f,-1),1.3f).SetDelay(1).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);

		// Parks Next off-screen at x -7.53 until Update brings it back.
		Next.transform.DOMove(new Vector3(-7.53f,-0.71f,0),0.2f).SetEase(Ease.Linear);

		GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Two columns of three buttons (x -2.474 and 2.517); the rows land at 0.3, 0.6 and 0.9s, top
	/// to bottom.
	/// </summary>
	void Call_Btns()
	{
		//Buttons_Jump
		Buttons[0].transform.DOJump(new Vector3(-2.474f,2.865f,0),2,1,0.5f).SetDelay(0.3f);
		Buttons[1].transform.DOJump(new Vector3(-2.474f,1.696f,0),2,1,0.5f).SetDelay(0.6f);
		Buttons[2].transform.DOJump(new Vector3(-2.474f,0.560f,0),2,1,0.5f).SetDelay(0.9f);

		Buttons[3].transform.DOJump(new Vector3(2.517f,2.865f,0),2,1,0.5f).SetDelay(0.3f);
		Buttons[4].transform.DOJump(new Vector3(2.517f,1.696f,0),2,1,0.5f).SetDelay(0.6f);
		Buttons[5].transform.DOJump(new Vector3(2.517f,0.560f,0),2,1,0.5f).SetDelay(0.9f);

	}
	void Click_Next()
	{
		if(Count_Click==0)
		{
			Panel[0].SetActive(false);
			Panel[1].SetActive(true);

			Ind.transform.DOMove(new Vector3(1.2f,-3.35f,-1),0.1f).SetEase(Ease.Linear);
			// Ind snaps to y -3.35 in 0.1s, then repeatedly sweeps up to 2.33, restarting from the
			// bottom each loop.
			Ind.transform.DOMove(new Vector3(1.2f,2.33f,-1),1.3f).SetEase(Ease.Linear).SetDelay(0.1f).SetLoops(-1,LoopType.Restart);

			Count_Click++;
			GameObject.Find("Container2").transform.DOLocalMove(new Vector3(-4.77f,-0.033f,0),0.3f).SetEase(Ease.Linear);
			// The 0.4s delay lets the first 0.3s slide finish before the container leaves to x
			// 6.32.
			GameObject.Find("Container2").transform.DOLocalMove(new Vector3(6.32f,-0.033f,0),0.3f).SetEase(Ease.Linear).SetDelay(0.4f);

            AdsHandler.Instance.ShowUnityAd();
		}
		else if(Count_Click==1)
		{
			Panel[1].SetActive(false);
			Count_Click++;

			Call_Btns();
			Cake1.transform.DOMove(new Vector3(0.08f,-1.45f,0),0.2f).SetEase(Ease.Linear);
			Cake2.transform.DOMove(new Vector3(0.08f,-1.45f,0),0.2f).SetEase(Ease.Linear);
		}
		else if(Count_Click==2)
		{
			Cake2.SetActive(false);

			// Panel and Buttons each need at least 8 entries here.
			for(int i=0;i<8;i++)
			{
				Panel[i].SetActive(false);
				Buttons[i].SetActive(false);
			}

			// Removing Drag fixes every placed flower in place before eating starts.
			for(int i=0;i<GameObject.Find("Flowers").transform.childCount;i++)
			{
                Destroy(GameObject.Find("Flowers").transform.GetChild(i).gameObject.GetComponent<Drag>());
			}

			Count_Click++;
			Eat_It=false;

			Cake1.transform.DOMove(new Vector3(0.08f,-1.68f,0),0.2f).SetEase(Ease.Linear);

            EatTxt.transform.DOMove(new Vector3(0, 3.54f, 0), 0.5f).SetEase(Ease.Linear);

            GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();

            AdsHandler.Instance.ShowIntestitial();
		}
		// Runs after every branch, including clicks past stage 2.
		GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
		Next.transform.DOMove(new Vector3(-7.53f,-0.71f,0),0.2f).SetEase(Ease.Linear);
	}
	/// <summary>
	/// index is a Panel index from 2 to 7. IndPos[index-2] then needs at least 6 entries, for
	/// example index=4 uses IndPos[2].
	/// </summary>
	void Click_One(int index)
	{
		// Hides only panels 2 to 7, leaving Panel[0] and Panel[1] as they are.
		for(int i=2;i<8;i++)
		{
			Panel[i].SetActive(false);
		}
		Panel[index].SetActive(true);
		GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder=20;

        Ind.transform.DOMove(new Vector3(1.2f, -3.35f, -1), 0.1f).SetEase(Ease.Linear);
        Ind.transform.DOMove(IndPos[index-2], 1.3f).SetEase(Ease.Linear).SetDelay(0.1f).SetLoops(-1,LoopType.Restart);

		GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Four end buttons land in a row at y 3.41, 0.2s apart, then pulse with endless yoyo scaling.
	/// </summary>
	void Call_Btns2()
	{
		//Buttons_Jump
		Replay.transform.DOJump(new Vector3(-2.22f,3.41f,-1),2,1,0.5f).SetDelay(0.2f);
		Home.transform.DOJump(new Vector3(-0.66f,3.41f,-1),2,1,0.5f).SetDelay(0.4f);
		Rate.transform.DOJump(new Vector3(0.98f,3.41f,-1),2,1,0.5f).SetDelay(0.6f);
		Eat_again.transform.DOJump(new Vector3(2.38f,3.41f,-1),2,1,0.5f).SetDelay(0.8f);


		//Buttons_Scale
		Replay.transform.DOScale(new Vector3(0.93f,0.93f,0),0.5f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutBack);
		Home.transform.DOScale(new Vector3(0.92f,0.92f,0),0.7f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InOutBack);
		Rate.transform.DOScale(new Vector3(0.94f,0.94f,0),0.6f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
		Eat_again.transform.DOScale(new Vector3(0.94f,0.94f,0),0.8f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InBack);
	
	}

	IEnumerator Eat_Again1()
	{
	GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
	yield return new WaitForSeconds(0.1f);
	// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop runs.
	for(int i=0;i<GameObject.Find("Eat_Mask").transform.childCount;i++)
		{
            Destroy(GameObject.Find("Eat_Mask").transform.GetChild(i).gameObject);
		}
	
	Replay.transform.DOJump(new Vector3(-7,3.41f,-1),2,1,0.5f).SetDelay(0.2f);
	Home.transform.DOJump(new Vector3(-8,3.41f,-1),2,1,0.5f).SetDelay(0.4f);
	Rate.transform.DOJump(new Vector3(7,3.41f,-1),2,1,0.5f).SetDelay(0.6f);
	Eat_again.transform.DOJump(new Vector3(8,3.41f,-1),2,1,0.5f).SetDelay(0.8f);

	// Eat_It stays false, so another 20 bites bring the buttons back.
	Count_eat=0;
	}



	IEnumerator Replay_1()
	{
		GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
		// The 0.5s wait gives the click sound time to play before the scene changes.
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(1);
	}
	IEnumerator Home_1()
	{
		GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);

        // Removes the object named ADsinit before loading scene 0.
        Destroy(GameObject.Find("ADsinit"));
        Destroy(GameObject.Find(""));

		SceneManager.LoadScene(0);

	}
	IEnumerator Rate_1()
	{
		GameObject.Find("Click_Sound2").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.nordeto.princess.doll.cake");			
	}


	void Update()
	{
		if(Count_eat==20)
		{
			Call_Btns2();
			Count_eat=21;
		}


		// Setting Hair back to true makes this false on the next frame, so the block runs once
		// each time all six flags are cleared.
		if(!GameManager.Instance.Flwr && !GameManager.Instance.Bket && !GameManager.Instance.Crwn && !GameManager.Instance.Hair && !GameManager.Instance.Brdr &&  !GameManager.Instance.Blt)
		{

			Next.transform.DOMove(new Vector3(-2.53f,-0.71f,-1),0.5f).SetEase(Ease.Linear).SetDelay(0.3f);
			// Pauses Ind's looping tween so it does not fight the move off-screen to x 7.
			Ind.transform.DOPause();
			Ind.transform.DOMove(new Vector3(7,-2.06f,-1),0.3f).SetEase(Ease.Linear);
			GameManager.Instance.Hair=true;
		}
		// Another script can clear Call_Nxt to ask for the Next button; resetting it starts the
		// tween once.
		if(!GameManager.Instance.Call_Nxt)
		{
			Next.transform.DOMove(new Vector3(-2.53f,-0.71f,-1),0.5f).SetEase(Ease.Linear).SetDelay(0.3f);
			GameManager.Instance.Call_Nxt=true;
		}
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Position = new Vector3(ray.origin.x, ray.origin.y, 0f);
			// Bites land only inside x -4.34 to 3.15 and y -3.95 to 3.55, tested on the ray
			// origin.
			if(ray.origin.x<3.15f && ray.origin.x>-4.34f && ray.origin.y<3.55f && ray.origin.y>-3.95f )
			{
				if(!Eat_It)
				{
					GameObject bite=(GameObject)Instantiate(Eat, Position, Quaternion.identity);
					// Parenting under Eat_Mask is what lets Eat_Again1 find and destroy every
					// bite.
					bite.transform.parent=GameObject.Find("Eat_Mask").transform;

					EatTxt.transform.DOMove(new Vector3(0, 6.54f, 0), 0.5f).SetEase(Ease.Linear);

					// The isPlaying check keeps rapid taps from restarting the sound.
					if(!GameObject.Find("Eat_S").GetComponent<AudioSource>().isPlaying)
					{GameObject.Find("Eat_S").GetComponent<AudioSource>().Play();}

					Count_eat++;
				}

			}
		}

		if(Count==340)
		{
			Ind.transform.DOPause();
			Ind.transform.DOMove(new Vector3(7,-2.06f,-1),0.3f).SetEase(Ease.Linear);
			Panel[0].SetActive(true);

			// Frok_Val is above 0 only after Select_Frok, and only then is Next shown.
			if(Frok_Val>0)
			{
				Cake2.GetComponent<SpriteRenderer>().sprite=Froks[Frok_Val-1];
				Cake2.transform.position=new Vector3(0.08f,-0.94f,0);
				Next.transform.DOMove(new Vector3(-2.53f,-0.71f,-1),0.5f).SetEase(Ease.Linear).SetDelay(0.3f);
			}
			else
			{
				Cake2.GetComponent<SpriteRenderer>().sprite=White_Frok;
			}

			// Raising every mask and disabling its collider ends rubbing, so Count cannot climb
			// further.
			for(int i=0;i<GameObject.Find("Masks").transform.childCount;i++)
			{
GameObject.Find("Masks").transform.GetChild(i).GetComponent<Renderer>().sortingOrder=20;
GameObject.Find("Masks").transform.GetChild(i).GetComponent<BoxCollider>().enabled=false;
Cake2.transform.position=new Vector3(0.08f,-0.94f,0);
			}
			Count=341;
			GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();

	GameObject.Find("Container1").transform.DOLocalMove(new Vector3(-4.77f,-0.033f,0),0.3f).SetEase(Ease.Linear);
	GameObject.Find("Container1").transform.DOLocalMove(new Vector3(6.32f,-0.033f,0),0.3f).SetEase(Ease.Linear).SetDelay(0.4f);
		}
		// Checked every frame while the button is held, with a ray of up to 100 units. Disabling a
		// hit mask's collider means each piece is counted only once, so Count reaches 340 only
		// through distinct pieces.
		if(Input.GetMouseButton(0))
		{
			 Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			  RaycastHit hit;
			  if (Physics.Raycast (ray, out hit, 100)) 
			{
					 if(hit.transform.tag=="Masks")
					 {
					hit.transform.GetComponent<Renderer>().sortingOrder=20;
					hit.transform.GetComponent<BoxCollider>().enabled=false;
					if(!GameObject.Find("Clean_S").GetComponent<AudioSource>().isPlaying)
					{GameObject.Find("Clean_S").GetComponent<AudioSource>().Play();}
					Count++;
					 }
					
			 }
		}
	}

	
}
