/*
 * Lets the player pick up an object with the mouse, carry it under the cursor and, on release,
 * send it hopping back to where it was picked up. Press, drag and release raise the three public
 * events and also drive the kitchen scene directly by object name. Ingredient shadows sink while
 * an ingredient is held. Dropping an ingredient, an egg or Bowl2 inside a fixed world rectangle
 * removes this component and hands control to Scene1 or Scene3. The spoon starts and pauses a
 * mixing animation and sound while it moves inside its own rectangle, and Bowl1 tilts and pours
 * while held. The press position is kept in the shared GameManager.Instance.Old_Pos, which the
 * release reads back.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, and this
/// attribute makes Unity add a BoxCollider when the component is added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Each event is raised with no arguments and only when it has subscribers. Down fires before
    /// Old_Pos is stored, Move fires after the position update, and Up fires first on release.
    /// </summary>
    public event System.Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

    /// <summary>
    /// This field is not assigned anywhere in this class, so its z is 0. Both press and drag pass
    /// that same depth to ScreenToWorldPoint, which keeps the two points they compare consistent.
    /// </summary>
    private Vector3 screenPoint;

    /// <summary>
    /// Holds the world vector from the cursor's point to the object at press time. With a camera at
    /// z -10, a cursor point of (0.5, 2, -10) and an object at (1, 2, 0) give (0.5, 0, 10). A later
    /// cursor point of (3, 1, -10) then places the object at (3.5, 1, 0), so the grab point stays
    /// under the cursor and the z part cancels the camera depth.
    /// </summary>
    private Vector3 offset;
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The cursor stays hidden while an object is held. OnMouseUp and every drop branch in
        // OnMouseDrag turn it back on.
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent ();	
        }
        // Old_Pos is one shared slot, so it holds the position of whichever Drag object was
        // pressed last. OnMouseUp hops the object back to it.
        GameManager.Instance.Old_Pos = transform.position;
        // Bowl1 tilts to 60 degrees about z over 0.4 s as soon as it is pressed. Its pour
        // particles and sound start only when the particles are idle, so a fresh press during a
        // pour does not restart them.
        if (gameObject.transform.name == "Bowl1")
        {
            gameObject.transform.DORotate(new Vector3(0, 0, 60), 0.4f, RotateMode.Fast);
            if (!GameObject.Find("Particle_L").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("Particle_L").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
            }
        }
     
        // Objects tagged Sound_Tag play a pick-up sound here, and the matching drop sound plays in
        // OnMouseUp.
        if(gameObject.transform.tag=="Sound_Tag")
        {
            GameObject.Find("DragD_S").GetComponent<AudioSource>().Play();
        }
        
        if(gameObject.transform.name=="Milk")
        {
         // Each ingredient's shadow drops to order 0 while it is held and returns to 2 on release,
         // or when it enters the bowl.
         // The names must match exactly: Salt uses "S1_Sh" because "S_Sh" already belongs to
         // Sugar.
         GameObject.Find("M_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Powder")
        {
            GameObject.Find("P_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Sugar")
        {
            GameObject.Find("S_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Flour")
        {
            GameObject.Find("F_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Flour")
        {
            GameObject.Find("F_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Butter")
        {
            GameObject.Find("B_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Salt")
        {
            GameObject.Find("S1_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Egg1")
        {
            GameObject.Find("E1_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
        if(gameObject.transform.name=="Egg2")
        {
            GameObject.Find("E2_Sh").GetComponent<SpriteRenderer>().sortingOrder=0; 
        }
  
    }

    /// <summary>
    /// Unity calls this every frame while the button stays down after a press on this collider.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // The position is moved before any zone test, so each test below sees where the object is
        // on this frame.
        transform.position = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        if (ActionMoveEvent != null)
            ActionMoveEvent ();	

        // Milk, Powder, Sugar, Flour, Butter, Salt and both eggs all share this drop rectangle,
        // with open bounds x in (-1.72, 1.26) and y in (-1.01, 2.82). A position of (0, 0) is
        // inside, while x = 1.26 exactly is outside. Scene1 is looked up by object name, and its
        // coroutine is started by its string name.
        if (gameObject.transform.name == "Milk")
        {
            
                if (gameObject.transform.position.x > -1.72f)
                {
                    if (gameObject.transform.position.x < 1.26f)
                    {
                        if (gameObject.transform.position.y > -1.01f)
                        {
                            if (gameObject.transform.position.y < 2.82f)
                            {
                                // The component is removed before the coroutine starts, so the
                                // pour fires once. Removal takes effect at the end of the frame,
                                // so the rest of this call still runs. OnMouseUp won't run for
                                // this press, so the cursor and the shadow are restored here.
                                Cursor.visible = true;
                                GameObject.Find("M_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                                Destroy(gameObject.GetComponent<Drag>());
                                GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Milk");
                            }          
                        }            
                
                }
                }
               
            
        }
        // This block takes the same steps as Milk; only the shadow object and the coroutine name
        // differ.
        if (gameObject.transform.name == "Powder")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            GameObject.Find("P_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Powder");
                        }          
                    }            
                
                }
            }
               
            
        }
        if (gameObject.transform.name == "Sugar")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            GameObject.Find("S_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Sugar");
                        }          
                    }            
                
                }
            }
               
            
        }
        if (gameObject.transform.name == "Flour")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            GameObject.Find("F_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Flour");
                        }          
                    }            
                
                }
            }
               
            
        }
        if (gameObject.transform.name == "Butter")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            GameObject.Find("B_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Butter");
                        }          
                    }            
                
                }
            }
               
            
        }
        if (gameObject.transform.name == "Salt")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            GameObject.Find("S1_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Rotate_Salt");
                        }          
                    }            
                
                }
            }
               
            
        }
        // Both eggs pass one shared test. The branch after Destroy then chooses each egg's own
        // shadow and coroutine, which still works because the component's removal is deferred.
        if (gameObject.transform.name == "Egg1" || gameObject.transform.name == "Egg2")
        {
            
            if (gameObject.transform.position.x > -1.72f)
            {
                if (gameObject.transform.position.x < 1.26f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < 2.82f)
                        {
                            Cursor.visible = true;
                            Destroy(gameObject.GetComponent<Drag>());
                            if (gameObject.transform.name == "Egg1")
                            {
                                GameObject.Find("E1_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                                GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Egg1");
                            
                            }
                            if(gameObject.transform.name == "Egg2")
                            {
                                GameObject.Find("E2_Sh").GetComponent<SpriteRenderer>().sortingOrder=2;
                                GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Egg2");
                            }
                        }          
                    }            
                
                }
            }
               
            
        }
        // The spoon uses a shallower rectangle, x in (-1.49, 0.96) and y in (-1.01, -0.11). It
        // never removes this component, so it can stir again and again and still hops back on
        // release.
        if (gameObject.transform.name == "Spoon")
        {
            if (gameObject.transform.position.x > -1.49f)
            {
                if (gameObject.transform.position.x < 0.96f)
                {
                    if (gameObject.transform.position.y > -1.01f)
                    {
                        if (gameObject.transform.position.y < -0.11f)
                        {
                                // The spoon shows Spon[1] while inside the zone and Spon[0]
                                // outside it, so Scene1.Spon needs at least two entries.
                                GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Scene1").GetComponent<Scene1>().Spon[1];
                            // GameObject.Find returns null when no active object has that name,
                            // and Unity's object-to-bool conversion treats null as false. Removal
                            // is therefore attempted only while such an object is still found.
                            if (GameObject.Find("Parnt"))
                            {
                                Destroy(GameObject.Find("Parnt"));
                            }
                            // Unity sets hasChanged when the transform changes but never clears it
                            // itself. Clearing it here means a later frame reads true only after a
                            // fresh change. Frames that read false pause the mixing.
                            if(gameObject.transform.hasChanged)
                            {
                                gameObject.transform.hasChanged=false;
                                // Play() with no clip name plays the animator's default clip, and
                                // only when Mixing is not already playing. If Mixing is playing
                                // but paused, it resumes through Scene1.Resume2 instead. In both
                                // cases the mixing sound starts only when it is silent.
                                if(!GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().IsPlaying("Mixing"))
                                {
                                    GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Play();
                                    if (!GameObject.Find("Mix_S").GetComponent<AudioSource>().isPlaying)
                                    {
                                        GameObject.Find("Mix_S").GetComponent<AudioSource>().Play();
                                    }
                                }
                                else if (GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Paused)
                                {
                                    GameObject.Find("Scene1").GetComponent<Scene1>().Resume2();
                                    if (!GameObject.Find("Mix_S").GetComponent<AudioSource>().isPlaying)
                                    {
                                        GameObject.Find("Mix_S").GetComponent<AudioSource>().Play();
                                    }
                                }
                                
                            }
                            else 
                            {
                              // Pausing rather than stopping keeps the animation frame and the
                              // audio position, so the next stirring frame carries on from the
                              // same point.
                              GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
                              GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
                            }
                          
                               
                        }
                        else
                        {
                            // Every failed bound test in the spoon zone takes the same three
                            // steps. It pauses the animation, pauses the sound and restores the
                            // resting spoon sprite.
                            GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
                            GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
                            GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite =  GameObject.Find("Scene1").GetComponent<Scene1>().Spon[0];
                        }
                    }
                    else
                    {
                        GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
                        GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
                        GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite =  GameObject.Find("Scene1").GetComponent<Scene1>().Spon[0];
                    }
                
                }
                else
                {
                    GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
                    GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
                    GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite =  GameObject.Find("Scene1").GetComponent<Scene1>().Spon[0];
                }
            }
            else
            {
                GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
                GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
                GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite =  GameObject.Find("Scene1").GetComponent<Scene1>().Spon[0];
            }
        }
        // Bowl1 pours inside a wider rectangle, x in (-2.89, 1.53) and y in (-0.8, 4.15). It keeps
        // this component, so OnMouseUp is what stops the pour. Mix_Anim stays false while the bowl
        // pours and goes back to true on release.
        if (gameObject.transform.name == "Bowl1")
        {
            
            if (gameObject.transform.position.x > -2.89f)
            {
                if (gameObject.transform.position.x < 1.53f)
                {
                    if (gameObject.transform.position.y > -0.8f)                    {
                        if (gameObject.transform.position.y < 4.15f)
                        {
                            gameObject.transform.DORotate(new Vector3(0, 0, 60), 0.4f, RotateMode.Fast);
                            GameManager.Instance.Mix_Anim=false;
                            // The particles and the sound are each checked on their own, so either
                            // one is restarted if it has ended while the other still plays.
                            if (!GameObject.Find("Particle_L").GetComponent<ParticleSystem>().isPlaying)
                            {
                                GameObject.Find("Particle_L").GetComponent<ParticleSystem>().Play();
                            }
                            if (!GameObject.Find("Powder_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
                            }
                        }          
                    }            
                
                }
            }
        }
        
        // Bowl2 drops inside x in (-2.22, 1.52) and y in (0.44, 2.94). After the component is
        // removed, Scene3.Move_Bowl is called directly rather than started as a coroutine.
        if (gameObject.transform.name == "Bowl2")
        {
            if (gameObject.transform.position.x > -2.22f)
            {
                if (gameObject.transform.position.x < 1.52f)
                {
                    if (gameObject.transform.position.y > 0.44f)
                    {
                        if (gameObject.transform.position.y < 2.94f)
                        {
                            Cursor.visible = true;
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene3").GetComponent<Scene3>().Move_Bowl();
                        }          
                    }            
                
                }
            }
        }

    }

    /// <summary>
    /// This runs only if the component still exists when the button is released. The drop branches
    /// have destroyed it by then, so dropped items get no hop back and no shadow reset from here.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
            ActionUpEvent ();	

        if (gameObject.transform.name == "Spoon")
        {
           
            // The spoon always pauses its mixing and returns to Spon[0] on release, wherever it is
            // let go.
            GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
            GameObject.Find("Mix_S").GetComponent<AudioSource>().Pause();
            GameObject.Find("Spoon").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Scene1").GetComponent<Scene1>().Spon[0];
        }
        if(gameObject.transform.name=="Bowl1")
        {
            // This undoes the Bowl1 pour. It stops the particles and the sound, pauses the Layer
            // animator and tilts the bowl back to 0 degrees over the same 0.4 s.
            GameObject.Find("Particle_L").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Layer").GetComponent<tk2dSpriteAnimator>().Pause();
            GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
            gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.4f, RotateMode.Fast);
            GameManager.Instance.Mix_Anim=true;
        }


        // Objects tagged Flower stay where they are released. Every other object hops back to
        // Old_Pos with z forced to 0, a 1-unit jump height, one jump over 0.2 s and snapping off.
        // An object picked up at (2, -1, 0) and dropped at (0, 3, 0) arcs back to (2, -1, 0).
        if(gameObject.transform.tag == "Flower"){
        }
        else{
            
            gameObject.transform.DOJump(new Vector3(GameManager.Instance.Old_Pos.x,
                                                GameManager.Instance.Old_Pos.y, 0), 1f, 1, 0.2f, false);
        }

        if(gameObject.transform.tag=="Sound_Tag")
        {
            // This drop sound pairs with the DragD_S pick-up sound played on press.
            GameObject.Find("DragU_S").GetComponent<AudioSource>().Play();
        }
        if(gameObject.transform.name=="Milk")
        {
            GameObject.Find("M_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Powder")
        {
            GameObject.Find("P_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Sugar")
        {
            GameObject.Find("S_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Flour")
        {
            GameObject.Find("F_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Flour")
        {
            GameObject.Find("F_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Butter")
        {
            GameObject.Find("B_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Salt")
        {
            GameObject.Find("S1_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Egg1")
        {
            GameObject.Find("E1_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
        if(gameObject.transform.name=="Egg2")
        {
            GameObject.Find("E2_Sh").GetComponent<SpriteRenderer>().sortingOrder=2; 
        }
    }
}
