/*
 * Lets the player pull a copy of a prefab out of a scrolling UI list with a swipe, drag it across
 * the scene, and drop it onto a body slot. A press on this object records the start point and arms
 * spawning. While the button is held, Update calls SwipeDetection, which spawns the item once the
 * swipe passes a quarter of the screen in an enabled direction, and Drags, which keeps the item
 * under the pointer and locks the ScrollRect. On release, ItemUp_Func checks the item's tag and
 * world position against a fixed rectangle. A hit snaps and parents the item into that slot's
 * container and clears the matching GameManager flag; a miss makes it fall and be destroyed. The
 * fields move, inst and Obj_Gen carry state between these steps, so a press must come before the
 * swipe and the release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class Drag_Item : MonoBehaviour, IPointerDownHandler
{

    /// <summary>
    /// Pointer position in screen pixels, captured in OnPointerDown; every swipe is measured from
    /// it.
    /// </summary>
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    /// <summary>
    /// Pointer offset from firstPressPos in pixels, later normalized in place to test the swipe's
    /// direction.
    /// </summary>
    Vector2 currentSwipe;
    /// <summary>
    /// Scroll view holding the item list; disabled while an item is dragged so the drag does not
    /// also scroll it, and enabled again on release.
    /// </summary>
    public ScrollRect srct;
    /// <summary>
    /// Prefab copied when a swipe succeeds.
    /// </summary>
    public GameObject preFabInst;

    /// <summary>
    /// The spawned item being dragged, or null when there is none; every drop and fall-away works
    /// on it.
    /// </summary>
    public GameObject move;
    /// <summary>
    /// inst is true from a spawn until a successful drop and is set false by a press; ItemUp_Func
    /// acts only while it is true. Obj_Drag, set only by a left swipe, stops SwipeDetection until
    /// the next press.
    /// </summary>
    bool Obj_Drag, inst;
    /// <summary>
    /// Directions that may spawn an item, set per instance; more than one may be on at once.
    /// </summary>
    public bool up, down, left, right;
    /// <summary>
    /// Armed by a press and cleared by a spawn or a release, so at most one item spawns per press.
    /// </summary>
    bool Obj_Gen;

    void Start()
    {
        // With move null, a true inst makes ItemUp_Func do nothing, and SwipeDetection still waits
        // for a press to clear inst.
        inst = true;
        move = null;
    }

    /// <summary>
    /// Runs on every instance of this component each frame, whichever item was pressed. Only the
    /// instance whose OnPointerDown set Obj_Gen can spawn, and only an instance holding move reacts
    /// to the release.
    /// </summary>
    void Update()
    {
        // SwipeDetection runs before Drags so that an object spawned this frame is moved to the
        // pointer's world position before it is drawn.
        if (Input.GetMouseButton(0))
        {
            SwipeDetection();
            Drags();
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The drop must be resolved before move is cleared, because ItemUp_Func works only on
            // move.
            ItemUp_Func();
            // Re-enables scrolling and clears per-press state, so the next press starts a fresh
            // swipe.
            srct.enabled = true;
            // After a drop or a fall-away the item is no longer tracked; a falling item still
            // exists until its delayed destroy.
            move = null;
            Obj_Gen = false;
        }
    }
    /// <summary>
    /// Called by the EventSystem when a press lands on this object's UI element; resets the swipe
    /// state so that one new item may spawn.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Obj_Gen = true;
        Obj_Drag = false;
        inst = false;
        OnDrag(eventData);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        srct.enabled = true;
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
        {
        }
    }
    /// <summary>
    /// Compares the current pointer position with the press point on each held frame. For each
    /// enabled direction, the raw offset must first pass a quarter of the screen along that axis
    /// (integer division, so a 1920-pixel-high screen gives 480). The normalized cross component
    /// must then lie strictly between -0.5 and 0.5, which keeps the swipe within 30 degrees of the
    /// axis. Example: an offset of (100, -600) passes -480 and normalizes to about (0.16, -0.99), a
    /// down swipe; (400, -500) normalizes to about (0.62, -0.78) and is rejected.
    /// </summary>
    public void SwipeDetection()
    {
        if (Obj_Gen && !Obj_Drag)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            // Directions are tested in the order down, up, left, right; once one spawns, inst is
            // true and the later blocks do nothing.
            if (!inst)
            {
                if (down)
                {
                    if (currentSwipe.y < Screen.height / 4 * -1)
                    {
                        // Normalizing changes currentSwipe in place; the threshold test above has
                        // already used the raw pixel offset.
                        currentSwipe.Normalize();
                        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                        {
                            Debug.Log("down swipe");
                            if (!inst)
                            {
                                inst = true;
                                Obj_Gen = false;
                                //////// INSTANIATE THe ASSET
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                // Spawned below full size; a successful drop tweens it up to 1.
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                            }
                        }
                    }
                }
                if (up)
                {
                    if (currentSwipe.y > Screen.height / 4 * 1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                        {
                            Debug.Log("up swipe");
                            if (!inst)
                            {
                                inst = true;
                                Obj_Gen = false;
                                //////// INSTANIATE THe ASSET
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                            }
                        }
                    }
                }
                if (left)
                {
                    // The left and right tests use screen width, not height, for the quarter
                    // threshold.
                    if (currentSwipe.x < Screen.width / 4 * -1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            Debug.Log("left swipe");
                            if (!inst)
                            {
                                inst = true;
                                Obj_Gen = false;
                                // Only the left branch sets this; it keeps SwipeDetection's outer
                                // check false until the next press.
                                Obj_Drag = true;
                                //////// INSTANIATE THe ASSET
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                            }
                        }
                    }
                }
                if (right)
                {
                    if (currentSwipe.x > Screen.width / 4 * 1)
                    {
                        currentSwipe.Normalize();
                        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            Debug.Log("right swipe");
                            if (!inst)
                            {
                                inst = true;
                                Obj_Gen = false;
                                //////// INSTANIATE THe ASSET
                                move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity) as GameObject;
                                move.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Puts the dragged item at the pointer's world position on each held frame, with z forced to 0
    /// so it stays in the sprite plane, and locks the scroll view. Does nothing when no item was
    /// spawned.
    /// </summary>
    void Drags()
    {
        if (move != null)
        {
            // Uses the main camera; the z that ScreenToWorldPoint returns is discarded below.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            move.transform.position = new Vector3(pos.x, pos.y, 0f);
            srct.enabled = false;
        }
    }

    /// <summary>
    /// Resolves a release, and acts only when an item was spawned since the last press (inst) and
    /// is still held. Each tag has a world-space rectangle with strict bounds. Inside it, the
    /// slot's container is emptied and the item is parented there, snapped to a fixed spot, scaled
    /// up and layered; its GameManager flag is cleared and the shared particles and sound play.
    /// Outside the rectangle, or with an unlisted tag, the item falls away. Example: a Hair item
    /// released at (0.5, 3.0) lies inside (-0.57..1.01, 2.16..3.77) and snaps to (0.32, 2.4).
    /// </summary>
    public void ItemUp_Func()
    {
        if (inst == true)
        {
            if (move != null)
            {
                if (move.transform.tag == "Frokes")
                {
                    if (move.transform.position.x > -1.48f && move.transform.position.x < 2.17f)
                    {
                        if (move.transform.position.y > 1.08f && move.transform.position.y < 3.48f)
                        {
                            // Clearing inst means a later release will not resolve this item
                            // again.
                            inst = false;
                            if (GameObject.Find("Froks").transform.childCount > 0)
                            {
                                // Destroy is deferred to the end of the frame, so childCount stays
                                // the same during the loop and every old child is removed; move is
                                // parented only afterwards, so it is not among them.
                                for (int i = 0; i < GameObject.Find("Froks").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Froks").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Froks").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Froks").transform);
                            }
                            if (move != null)
                            {
                                // Snap point for this slot, the same wherever inside the rectangle
                                // the item was dropped.
                                move.transform.position = new Vector2(0.19f, 2.073f);
                                // The very short duration makes this an almost instant scale-up,
                                // unlike the 0.3-second tweens of the other slots.
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.001f).SetEase(Ease.OutBack);
                                // Each slot clears its own flag on the shared GameManager, which
                                // other code can read.
                                GameManager.Instance.Call_Nxt = false;
                                // Sorting orders put the placed item (4) below the Hands sprite
                                // (10) and send Ind to the back.
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 4;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                GameObject.Find("Hands").transform.GetComponent<SpriteRenderer>().sortingOrder = 10;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            // Update also clears move after ItemUp_Func returns.
                            move = null;

                        }
                        else
                        {
                            // Reached when x is inside the slot's range but y is not.
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Hair")
                {
                    if (move.transform.position.x > -0.57f && move.transform.position.x < 1.01f)
                    {
                        if (move.transform.position.y > 2.16f && move.transform.position.y < 3.77f)
                        {
                            inst = false;
                            if (GameObject.Find("Hairs").transform.childCount > 0)
                            {
                                for (int i = 0; i < GameObject.Find("Hairs").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Hairs").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Hairs").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Hairs").transform);
                            }
                            if (move != null)
                            {
                                move.transform.position = new Vector2(0.32f, 2.4f);
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.3f).SetEase(Ease.OutBack);
                                GameManager.Instance.Hair = false;
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 11;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            move = null;

                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Crown")
                {
                    if (move.transform.position.x > -0.77f && move.transform.position.x < 0.88f)
                    {
                        if (move.transform.position.y > 2.86f && move.transform.position.y < 3.9f)
                        {
                            inst = false;
                            if (GameObject.Find("Crowns").transform.childCount > 0)
                            {
                                for (int i = 0; i < GameObject.Find("Crowns").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Crowns").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Crowns").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Crowns").transform);
                            }
                            if (move != null)
                            {
                                move.transform.position = new Vector2(0.149f, 3.54f);
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.3f).SetEase(Ease.OutBack);
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 12;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                GameManager.Instance.Crwn = false;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            move = null;

                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Belt")
                {
                    if (move.transform.position.x > -1.3f && move.transform.position.x < 1.46f)
                    {
                        if (move.transform.position.y > -0.29f && move.transform.position.y < 1.04f)
                        {
                            inst = false;
                            if (GameObject.Find("Belts").transform.childCount > 0)
                            {
                                for (int i = 0; i < GameObject.Find("Belts").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Belts").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Belts").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Belts").transform);
                            }
                            if (move != null)
                            {
                                move.transform.position = new Vector2(0.03599997f, 0.22f);
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.3f).SetEase(Ease.OutBack);
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 8;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                GameManager.Instance.Blt = false;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            move = null;

                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Borders")
                {
                    // The Borders rectangle is the same one the Flower branch uses.
                    if (move.transform.position.x > -2.46f && move.transform.position.x < 2.52f)
                    {
                        if (move.transform.position.y > -2.34f && move.transform.position.y < 0.17f)
                        {
                            inst = false;
                            if (GameObject.Find("Borders").transform.childCount > 0)
                            {
                                for (int i = 0; i < GameObject.Find("Borders").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Borders").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Borders").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Borders").transform);
                            }
                            if (move != null)
                            {
                                move.transform.position = new Vector2(0f, -1.64f);
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.3f).SetEase(Ease.OutBack);
                                GameManager.Instance.Brdr = false;
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            move = null;

                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Buket")
                {
                    // Buket's rectangle lies wholly left of centre, with x between -1.56 and
                    // -0.22.
                    if (move.transform.position.x > -1.56f && move.transform.position.x < -0.22f)
                    {
                        if (move.transform.position.y > -0.53f && move.transform.position.y < 0.8f)
                        {
                            inst = false;
                            if (GameObject.Find("Bukets").transform.childCount > 0)
                            {
                                for (int i = 0; i < GameObject.Find("Bukets").transform.childCount; i++)
                                {
                                    Destroy(GameObject.Find("Bukets").transform.GetChild(i).gameObject);
                                }
                                move.transform.SetParent(GameObject.Find("Bukets").transform);
                            }
                            else
                            {
                                move.transform.SetParent(GameObject.Find("Bukets").transform);
                            }
                            if (move != null)
                            {
                                move.transform.position = new Vector2(-1.167072f, -0.01f);
                                move.transform.DOScale(new Vector3(1f, 1f, 0f), 0.3f).SetEase(Ease.OutBack);
                                move.transform.GetComponent<SpriteRenderer>().sortingOrder = 12;
                                GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                                GameManager.Instance.Bket = false;
                                //// play the particle system.
                                GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                                //// Particle sound
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                            }
                            move = null;

                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else if (move.transform.tag == "Flower")
                {
                    // Unlike the other slots, the Flowers container is not emptied and the item
                    // keeps its drop position, so several flowers can stay placed at once; move is
                    // left set here and cleared by Update.
                    if (move.transform.position.x > -2.46f && move.transform.position.x < 2.52f)
                    {
                        if (move.transform.position.y > -2.34f && move.transform.position.y < 0.17f)
                        {
                            inst = false;
                            move.transform.SetParent(GameObject.Find("Flowers").transform);
                            move.transform.DOScale(new Vector3(1f, 1f, -1f), 0.3f).SetEase(Ease.OutBack);
                            // Layer 13 puts flowers above the other placed items.
                            move.transform.GetComponent<SpriteRenderer>().sortingOrder = 13;
                            GameManager.Instance.Flwr = false;
                            GameObject.Find("Ind").transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
                            //// play the particle system.
                            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                            //// Particle sound
                            GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            Fall_Away();
                        }
                    }
                    else
                    {
                        Fall_Away();
                    }
                }
                else
                {
                    // Any tag not listed above is never placed.
                    Fall_Away();
                }


            }
        }
    }
    /// <summary>
    /// Discards a missed drop. It adds a 3D Rigidbody with gravity, pushes it along the negative
    /// forward axis of this component's own object, shrinks it to half size, destroys it after one
    /// second and plays the Drop_S sound. Callers reach it only with move non-null; inst stays
    /// true, and Update clears move straight after.
    /// </summary>
    void Fall_Away()
    {
        move.AddComponent<Rigidbody>();
        move.GetComponent<Rigidbody>().AddForce(-transform.forward * 10f);
        move.GetComponent<Rigidbody>().useGravity = true;
        // Assigning a Vector2 sets the z scale to 0.
        move.transform.localScale = new Vector2(0.5f, 0.5f);
        move.transform.Rotate(new Vector3(0f, 0f, 360f), Space.World);
        Destroy(move, 1f);/// some kind of delay added to make effect
        GameObject.Find("Drop_S").GetComponent<AudioSource>().Play();
    }
}
