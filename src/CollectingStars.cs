/*
 * Flies one spinning star from this object's position toward a fixed local point in the parent.
 * Every second frame it drops a copy along the way, and those copies form a trail that shrinks and
 * spins until each is destroyed. Enabling the object arms a run by clearing leftovers and setting
 * isState. Update then spawns the star on its first armed frame and schedules removeObj one second
 * later, which tears everything down and deactivates the object. The star and trail are parented
 * to this object's parent, so they live in its local space.
 */
using System;
using UnityEngine;
using System.Collections;

public class CollectingStars : MonoBehaviour
{
    public GameObject starsPreform;

    private System.Random r;

    public int direction = 0;
    private GameObject starsObj;

    ArrayList arrStars;
    private float speed = 4;
    public bool isState = false;
    int js = 0;
    // Use this for initialization
    void Start()
    {
        r = new System.Random((int)DateTime.Now.Ticks);
        arrStars = new ArrayList();

    }
    /// <summary>
    /// On the first enable this runs before Start, while arrStars is still null, so the else branch
    /// creates the list; later enables destroy any star and trail left from the previous run.
    /// </summary>
    void OnEnable()
    {
        if (arrStars != null)
        {
            Destroy(starsObj);
            starsObj = null;
            for (int i = 0; i < arrStars.Count; i++)
            {
                GameObject gm = (GameObject)arrStars[i];
                Destroy(gm);
            }
            arrStars.Clear();
            js = 0;
        }
        else {
            r = new System.Random((int)DateTime.Now.Ticks);
            arrStars = new ArrayList();
        }
        isState = true;
    }
    /// <summary>
    /// Invoked one second after the star spawns, whether or not it has arrived; because it
    /// deactivates the object, the next run needs only SetActive(true).
    /// </summary>
    void removeObj()
    {
        Debug.Log("CollectingStars->removeObj");
        Destroy(starsObj);
        starsObj = null;
        for (int i = 0; i < arrStars.Count; i++)
        {
            GameObject gm = (GameObject)arrStars[i];
            Destroy(gm);
        }
        arrStars.Clear();
        js = 0;
        isState= false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (isState)
        {
            js++;
            if (starsObj == null)
            {
                Vector3 v = new Vector3(transform.position.x, transform.position.y, 8.2f);
                starsObj = Instantiate(starsPreform, v, Quaternion.identity);
                starsObj.transform.parent = transform.parent;
                v = new Vector3(0, 0, 180);
                starsObj.transform.eulerAngles = new Vector3(v.x, v.y, v.z);
                Rigidbody rb = starsObj.GetComponent<Rigidbody>();
                rb.useGravity = false;
                // The star needs no physics fall, so gravity is off; the extra 1 degree of z
                // rotation starts its spin.
                starsObj.transform.localScale = new Vector3(0.35f, 0.35f, 0.01f);
                v = starsObj.transform.eulerAngles;
                v.z += 1;
                starsObj.transform.eulerAngles = new Vector3(v.x, v.y, v.z);

                Invoke("removeObj", 1);
            }

            // At speed 4 and 60 fps the step is about 0.067 local units per frame; MoveTowards
            // lands exactly on the target once within one step, so the exact y comparison below
            // can succeed.
            float step = speed * Time.deltaTime;
            float starsy = 4.3f;
            starsObj.transform.localPosition = Vector3.MoveTowards(starsObj.transform.localPosition, new Vector3(0.7f, starsy, 8.2f), step);

            if (starsObj.transform.localPosition.y != starsy)
            {
                Vector3 v = starsObj.transform.eulerAngles;
                v.z += 6;
                starsObj.transform.eulerAngles = new Vector3(v.x, v.y, v.z);
                // js is even on every second frame, so at 60 fps about 30 trail copies are made
                // per second.
                if (js % 2 == 0)
                {
                    GameObject gm = Instantiate(starsPreform, starsObj.transform.position, Quaternion.identity);
                    gm.transform.parent = transform.parent;
                    arrStars.Add(gm);
                    gm.transform.eulerAngles = new Vector3(0, 0, 180);
                    gm.transform.localScale = new Vector3(0.35f, 0.35f, 0.01f);
                    Rigidbody rb = gm.GetComponent<Rigidbody>();
                    rb.useGravity = false;
                }
            }
            else
            {
                Destroy(starsObj);
                isState = false;
            }
        }

        // This runs even when isState is false, so the trail keeps shrinking after the star is
        // gone.
        int size = 0;
        for (int i = 0; i < arrStars.Count; i++)
        {
            GameObject gm = (GameObject)arrStars[i];
            // Destroyed entries stay in the list, but Unity's == reports them as null, so they are
            // skipped.
            if (gm != null)
            {
                size++;
                Vector3 v = gm.transform.localScale;
                v.x -= 0.01f;
                v.y -= 0.01f;
                // Scale falls 0.01 per frame from 0.35, so each copy lasts about 35 frames; the
                // loop stops after one removal, and later copies resume shrinking next frame.
                if (v.x <= 0)
                {
                    gm.transform.localScale = new Vector3(0, 0, v.z);
                    Destroy(gm);
                    break;
                }
                
                gm.transform.localScale = new Vector3(v.x, v.y, v.z);
                Vector3 v1 = gm.transform.eulerAngles;
                v1.z += 6;
                gm.transform.eulerAngles = new Vector3(v1.x, v1.y, v1.z);
            }
        }
    }
}
