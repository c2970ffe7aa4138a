/*
 * Each particle hit on this object drives the object named "Layer": while
 * GameManager.Instance.Mix_Anim is false, hits grow Layer until its x scale reaches 1, then step
 * its sprite animator and call Scene2.Resume2 when it is paused; while Mix_Anim is true, hits
 * pause Layer's tweens and animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;
using UnityEngine.Advertisements;
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class Collision_A : MonoBehaviour {
   

	void OnParticleCollision(GameObject other)
	{
	

		if (!GameManager.Instance.Mix_Anim) {
			
		



			if(GameObject.Find("Layer").transform.localScale.x < 1f)
			{
			// Adds 0.02 to x and y per hit and sets z to 0, so from 0.9 the x scale passes 1 after
			// five or six hits.
			GameObject.Find("Layer").transform.localScale = new Vector3 (GameObject.Find("Layer").transform.localScale.x + 0.02f, GameObject.Find("Layer").transform.localScale.y + 0.02f, 0);
			}
			else
			{
				if (GameObject.Find ("Layer").GetComponent<tk2dSpriteAnimator> ().IsPlaying ("Mixing") == false) {
					GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Play();
					GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Pause();
				}

				if (GameObject.Find ("Layer").GetComponent<tk2dSpriteAnimator> ().Paused&&!GameManager.Instance.Mix_Anim) {
					GameObject.Find ("Scene2").GetComponent<Scene2> ().Resume2 ();
				} else {
					GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Pause();   
				}
			}

		}
		else
		{
			GameObject.Find ("Layer").transform.DOPause ();
			GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Pause();   
		}
	}
              




}
