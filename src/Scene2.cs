/*
 * Drives the mixing scene. Start slides Bowl2 in, jumps Bowl1 into place and pulses Next. Resume2
 * restarts the Layer animation, and on completion Call_Next removes Bowl1's Drag, moves the bowls
 * and Next, and swaps the mixing effects for a celebration. GoNext loads scene index 3 after a
 * click sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene2 : MonoBehaviour
{

    private void Start()
    {
        GameManager.Instance.Mix_Anim = true;

        Bowl2.transform.DOMove(new Vector3(-0.96f, -1.4f, 0), 0.5f).SetDelay(0.5f);

        // Bowl1 makes one jump 2 units high, lasting 0.5 s and starting at 0.8 s, while Bowl2's
        // slide (0.5 s delay plus 0.5 s) is still finishing.
        Bowl1.transform.DOJump(new Vector3(1.56f, 1.65f, 0),2,1,0.5f).SetDelay(0.8f);
        

        Next.transform.DOScale(new Vector3(1.3f, 1.3f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
    }


    public GameObject Bowl1, Bowl2,Next;


    public void Resume2()
    {
        GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Resume();
        // Assigning replaces any earlier completion handler on Layer.
        GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = Call_Next;
    }
    void Call_Next(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
        
        Next.transform.DOMove(new Vector3(2.2f, 2.91f, -1), 0.5f).SetEase(Ease.Linear).SetDelay(0.3f);

        // Each bowl keeps its current y; Bowl1 leaves to x 7 and Bowl2 centres at x 0.
        Bowl1.transform.DOMove(new Vector3(7f, Bowl1.transform.position.y, 0), 0.5f).SetDelay(0.5f);
        Bowl2.transform.DOMove(new Vector3(0f, Bowl2.transform.position.y, 0), 0.5f).SetDelay(0.7f);
        Bowl1.transform.DORotate(new Vector3(0,0,0), 0.4f);
        GameManager.Instance.Mix_Anim = true;

        Destroy(Bowl1.GetComponent<Drag>());


        GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
        GameObject.Find("Particle_L").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        
    }

    IEnumerator GoNext()
    {
        GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Goes back to scene 1 when Escape is pressed.
            SceneManager.LoadScene(1);
        }
    }
  
   

}
