/*
 * Runs an ingredient-pouring scene as a chain of tweened coroutines, using DOTween for motion and
 * GameObject.Find by name for particles, sounds and fill sprites. Each pour coroutine ends by
 * attaching a Drag component to the next item, giving the order Milk, Powder, Sugar, Flour,
 * Butter; Butter's coroutine slides Salt in, and Salt's slides in both eggs. Each egg coroutine
 * clears its own GameManager flag, and Update moves the spoon in once both are clear. Resume2
 * restarts the Milk_L animation and, through Call_Next, shows the Next button when it completes.
 * GoNext plays a click, asks AdsHandler for an interstitial and loads scene index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour
{
    private void Start()
    {
        // Both flags start true here; Move_Egg1 and Move_Egg2 each set one false, and Update waits
        // for both to be false.
        GameManager.Instance.Egg1 = true;
        GameManager.Instance.Egg2 = true;

        // Ind slides to the first ingredient after 0.4 s, then pulses forever, since a loop count
        // of -1 means infinite yoyo.
        Ind.transform.DOMove(new Vector3(-1.33f, 0.81f, 0),0.5f).SetDelay(0.4f);
        Ind.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.5f).SetEase(Ease.Flash).SetLoops(-1, LoopType.Yoyo);

        Next.transform.DOScale(new Vector3(1.3f, 1.3f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
    }

    public GameObject Milk,Flour,Sugar,Salt,Powder,Egg1,Egg2,Butter,Ind;

    public Sprite Egg;

   

    public GameObject Spoon;
    public Sprite[] Spon;

    public GameObject Next;

    public IEnumerator Rotate_Milk() {

        // Ind's sortingOrder is 0 during the pour and goes back to 10 at the end, when Ind moves
        // on to mark the next item.
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Milk.transform.DOMove(new Vector3(-2.11f, 0.81f, 0), 0.2f);
        // The wait matches the 0.2 s move, so the tilt starts only once the carton is at the bowl.
        yield return new WaitForSeconds(0.2f);
        Milk.transform.DORotate(new Vector3(0, 0, 270),0.4f);
        GameObject.Find("Particle_Milk").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Milk_S").GetComponent<AudioSource>().Play();
        // Milk_L grows over 4 s starting 0.4 s in, so it is full at 4.4 s; the 4.5 s wait below
        // lets it finish first.
        GameObject.Find("Milk_L").transform.DOScale(new Vector3(1f, 1f, 0), 4).SetEase(Ease.Linear).SetDelay(0.4f);
        yield return new WaitForSeconds(4.5f);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        // Drag goes onto Powder only after the milk pour has played out; the other pour coroutines
        // pass it on the same way.
        Powder.AddComponent<Drag>();
        Milk.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
        // The 0.3 s delay outlasts the 0.2 s return rotation, so the carton is upright before it
        // slides off to x -7.11.
        Milk.transform.DOMove(new Vector3(-7.11f, 0.81f, 0), 0.2f).SetDelay(0.3f);
        yield return new WaitForSeconds(0.2f);

        Ind.GetComponent<Renderer>().sortingOrder = 10;
        // Ind now marks the next item in the chain.
        Ind.transform.DOMove(new Vector3(-1.24f, -2.49f, 0), 0.2f);
    }

    public IEnumerator Rotate_Powder()
    {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Powder.transform.DOMove(new Vector3(-2.41f, 1.43f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        Powder.transform.DORotate(new Vector3(0, 0, 263.65f), 0.4f);
        GameObject.Find("Particle_Powder").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
        // Same timing as the milk pour: 0.4 s delay plus 4 s of growth, covered by the 4.5 s wait.
        GameObject.Find("Powder_L").transform.DOScale(new Vector3(1f, 1f, 0), 4).SetEase(Ease.Linear).SetDelay(0.4f);
        yield return new WaitForSeconds(4.5f);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        Sugar.AddComponent<Drag>();
        Powder.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
        Powder.transform.DOMove(new Vector3(-7.11f, 1.43f, 0), 0.2f).SetDelay(0.3f);
        yield return new WaitForSeconds(0.2f);

        Ind.GetComponent<Renderer>().sortingOrder = 10;
        Ind.transform.DOMove(new Vector3(0.66f, -2.73f, 0), 0.2f);
    }

    public IEnumerator Rotate_Sugar()
    {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Sugar.transform.DOMove(new Vector3(-1.47f, 1.43f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        Sugar.transform.DORotate(new Vector3(0, 0, 263.65f), 0.4f);
        GameObject.Find("Particle_Sugar").GetComponent<ParticleSystem>().Play();

        // Sugar reuses the Powder_S clip.
        GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
        GameObject.Find("Sugar_L").transform.DOScale(new Vector3(1f, 1f, 0), 4).SetEase(Ease.Linear).SetDelay(0.4f);
        yield return new WaitForSeconds(4.5f);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        // Hands Drag on to Flour.
        Flour.AddComponent<Drag>();
        Sugar.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
        Sugar.transform.DOMove(new Vector3(-7.11f, 1.43f, 0), 0.2f).SetDelay(0.3f);
        yield return new WaitForSeconds(0.2f);

        Ind.GetComponent<Renderer>().sortingOrder = 10;
        Ind.transform.DOMove(new Vector3(2.76f, -2.20f, 0), 0.2f);
    }

    public IEnumerator Rotate_Flour()
    {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Flour.transform.DOMove(new Vector3(0.53f, 1.85f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        // Flour tilts to 90 degrees and leaves to the right at x 7.11, not to the left like the
        // earlier items.
        Flour.transform.DORotate(new Vector3(0, 0, 90), 0.4f);
        GameObject.Find("Particle_Flour").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
        GameObject.Find("Flour_L").transform.DOScale(new Vector3(1f, 1f, 0), 4).SetEase(Ease.Linear).SetDelay(0.4f);
        yield return new WaitForSeconds(4.5f);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        // Hands Drag on to Butter.
        Butter.AddComponent<Drag>();
        Flour.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
        Flour.transform.DOMove(new Vector3(7.11f, 1.85f, 0), 0.2f).SetDelay(0.3f);
        yield return new WaitForSeconds(0.2f);

        Ind.GetComponent<Renderer>().sortingOrder = 10;
        Ind.transform.DOMove(new Vector3(2.75f, -0.13f, 0), 0.2f);
    }

    public IEnumerator Rotate_Butter()
    {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Butter.transform.DOMove(new Vector3(1.58f, 0.66f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        Butter.transform.DORotate(new Vector3(0, 0, 10), 0.4f);
        yield return new WaitForSeconds(0.5f);

        // The three pieces start at 0, 0.3 and 0.7 s, each moving for 0.2 s, so B3 lands at 0.9 s.
        GameObject.Find("B1").transform.DOMove(new Vector3(-0.594f, -0.524f, 0), 0.2f);
        GameObject.Find("B2").transform.DOMove(new Vector3(-0.22f, -0.399f, 0), 0.2f).SetDelay(0.3f);
        GameObject.Find("B3").transform.DOMove(new Vector3(0.148f, -0.32f, 0), 0.2f).SetDelay(0.7f);

        yield return new WaitForSeconds(0.5f);

        // i runs 1 to 3, building the names B1, B2 and B3. This happens 0.5 s after the moves
        // start, while B3's tween is still pending. DOMove drives world position, and SetParent
        // keeps world position by default, so the pieces still land where the tweens send them.
        for (int i = 1; i < 4; i++) {
            GameObject.Find("B" + i).transform.SetParent(GameObject.Find("Parnt").transform);
        }

        yield return new WaitForSeconds(0.2f);

        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        Butter.transform.DORotate(new Vector3(0, 0, 0), 0.4f);

        yield return new WaitForSeconds(0.5f);

        Butter.transform.DOMove(new Vector3(5.0f, 0.66f, 0), 0.2f);
        // Salt is slid into view here rather than given a Drag component.
        Salt.transform.DOMove(new Vector3(2.09f, -2.21f, 0), 0.6f);
        
    }

    public IEnumerator Rotate_Salt()
    {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Salt.transform.DOMove(new Vector3(0.12f, 1.84f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);

        GameObject.Find("Salt_S").GetComponent<AudioSource>().Play();
        Salt.transform.DORotate(new Vector3(0, 0, 180), 0.2f);
        yield return new WaitForSeconds(0.3f);
        // From y 1.84 this yoyos endlessly down to 1.11 and back, making the shaking motion.
        Salt.transform.DOMove(new Vector3(0.12f, 1.11f, 0), 0.2f).SetLoops(-1,LoopType.Yoyo);
        
            GameObject.Find("Particle_Salt").GetComponent<ParticleSystem>().Play();
        // Slat_L grows over 2 s after a 0.4 s delay, ending at 2.4 s, inside the 2.5 s wait.
        GameObject.Find("Slat_L").transform.DOScale(new Vector3(1f, 1f, 0), 2).SetEase(Ease.Linear).SetDelay(0.4f);

        yield return new WaitForSeconds(2.5f);

        GameObject.Find("Salt_S").GetComponent<AudioSource>().Stop();
        GameObject.Find("Particle_Salt").GetComponent<ParticleSystem>().Stop();
        // DOPause halts the endless shake on Salt's transform before the exit move starts.
        Salt.transform.DOPause();
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        Salt.transform.DOMove(new Vector3(6f, 1.84f, 0), 0.2f);

        yield return new WaitForSeconds(0.5f);

        // The eggs arrive with different durations, so they settle one after the other.
        Egg1.transform.DOMove(new Vector3(2.08f, -2.6f, 0), 0.5f);
        Egg2.transform.DOMove(new Vector3(1.4f, -2.13f, 0), 0.7f);

    }
    public IEnumerator Move_Egg1()
    {
        Egg1.transform.DOMove(new Vector3(0.77f, 1.08f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        // Both eggs swap to the shared Egg sprite once they reach the bowl.
        Egg1.GetComponent<SpriteRenderer> ().sprite=Egg;
        GameObject.Find("Y1").transform.DOMove(new Vector3(0.77f, -0.4799999f, 0), 0.3f);
        GameObject.Find("Egg_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.4f);

        GameObject.Find("Egg1_L").transform.DOScale(new Vector3(1f, 1f, 0), 0.5f).SetEase(Ease.OutBack);

        // Y1 is destroyed after the 0.4 s wait, which outlasts its 0.3 s move.
        Destroy(GameObject.Find("Y1"));
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.2f);

        Egg1.transform.DOMove(new Vector3(7f, 1.08f, 0), 0.2f);
        // Together with Egg2, clearing this flag lets Update bring in the spoon.
        GameManager.Instance.Egg1 = false;

    }
    public IEnumerator Move_Egg2()
    {
        Egg2.transform.DOMove(new Vector3(0.77f, 1.08f, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        Egg2.GetComponent<SpriteRenderer>().sprite = Egg;
        GameObject.Find("Y2").transform.DOMove(new Vector3(0.77f, -0.4799999f, 0), 0.3f);
        GameObject.Find("Egg_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.4f);

        GameObject.Find("Egg2_L").transform.DOScale(new Vector3(1f, 1f, 0), 0.2f).SetEase(Ease.OutBack);

        Destroy(GameObject.Find("Y2"));
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);

        Egg2.transform.DOMove(new Vector3(7f, 1.08f, 0), 0.5f);
        // The second cleared flag completes the condition Update checks.
        GameManager.Instance.Egg2 = false;
    }

    public void Resume2()
    {
        GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Resume();
        // Assigning, rather than adding, replaces any earlier completion handler, so only
        // Call_Next runs when the Milk_L animation ends.
        GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = Call_Next;
    }

    void Call_Next(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
        // The signature matches tk2d's AnimationCompleted delegate. Removing Drag from the spoon
        // here follows the end of the mixing animation.
        Destroy(Spoon.GetComponent<Drag>());
        Spoon.transform.DOMove(new Vector3(7.53f, 0, -1), 0.5f).SetEase(Ease.Linear);
        Next.transform.DOMove(new Vector3(2.2f, 2.91f, -1), 0.5f).SetEase(Ease.Linear).SetDelay(0.3f);

        GameObject.Find("Mix_S").GetComponent<AudioSource>().Stop();
        GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
    }


    IEnumerator GoNext()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();

        // The click sound and the interstitial request come first, and the scene loads 0.5 s
        // later.
        AdsHandler.Instance.ShowIntestitial();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(2);
    }

    private void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so a held key loads the menu
        // once and doesn't carry on into the menu's own Escape check.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
        // Update polls this every frame. Setting Egg1 back to true makes the condition fail from
        // the next frame on, so the spoon tween starts once instead of restarting each frame.
        if(!GameManager.Instance.Egg1 && !GameManager.Instance.Egg2)
        {
            Spoon.transform.DOMove(new Vector3(0.86f, 1.20f, 0), 0.7f).SetEase(Ease.Linear);
            GameManager.Instance.Egg1 = true;
        }
    }
}
