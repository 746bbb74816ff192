/*
 * Spawns music-note sprites around this object while isCreate or isState is set, then moves each
 * one a little every frame and fades it until it is destroyed. Each spawn clones musicBg as a
 * child and shows one of the clone's three note children. Four ArrayLists hold the clone, its
 * visible note, its per-frame drift and its age in frames, all at the same index. startAddMusic
 * and startRemoMusic switch between a slow fade and a fast one.
 */
using UnityEngine;
using System.Collections;
using System;

public class musicController : MonoBehaviour {

    public GameObject musicBg;
    /// <summary>
    /// When true, notes keep spawning after startRemoMusic, but fading and removal still follow
    /// isCreate.
    /// </summary>
    public bool isState = false;
    private float jsTime = 0.0f;
    private bool isCreate = false;
    private System.Random r;
    /// <summary>
    /// Counts frames since Start or the last startAddMusic, so the first four frames spawn without
    /// waiting for the timer.
    /// </summary>
    private int js = 0;
    private ArrayList arrObj;
    private ArrayList arrObj1;
    private ArrayList arrAge;
    private ArrayList arrDrift;
    // Use this for initialization
    void Start () {
        r = new System.Random((int)DateTime.Now.Ticks);
        arrObj = new ArrayList();
        arrAge = new ArrayList();
        arrDrift = new ArrayList();
        arrObj1 = new ArrayList();
    }
	
	// Update is called once per frame
	void Update () {
        jsTime += Time.deltaTime;
        js++;
        // Example: jsTime reaches 0.31, a note spawns and 0.2 is taken off, leaving 0.11, so the
        // next note waits about 0.19 seconds more.
        if (jsTime > 0.3f  || js < 5)
        {
            if (jsTime > 0.2f){
                jsTime -= 0.2f;
            }
            if (isCreate || isState){
                Vector3 tVct = transform.position;
                // Next(10,90) returns 10 to 89, so after subtracting 1 the offset on each axis
                // runs from about -0.67 to 1.97.
                float w = r.Next(10,90)/30f;
                tVct.x += w - 1;
                float h = r.Next(10,90)/30f;
                tVct.y += h - 1;
                GameObject tBg = UnityEngine.Object.Instantiate(musicBg,tVct,Quaternion.identity);
                tBg.SetActive(true);
                tBg.transform.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.8f);
                tBg.transform.parent = transform;
                tBg.transform.localScale = new Vector3(0.5f,0.5f,0);
                arrObj.Add(tBg);

                GameObject tObj = null;
                // R is 1, 2 or 3, and the two unused children are made fully transparent rather
                // than disabled.
                int R = r.Next(1, 4);
                if (R == 1)
                {
                    tObj = tBg.transform.GetChild(0).gameObject;
                    tBg.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tBg.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tObj.transform.localPosition = new Vector3(0.13f,-0.06f,-1);
                }
                else if (R == 2)
                {
                    tObj = tBg.transform.GetChild(1).gameObject;
                    tBg.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tBg.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tObj.transform.localPosition = new Vector3(0.09f,-0.05f,-1);
                }
                else if (R == 3)
                {
                    tObj = tBg.transform.GetChild(2).gameObject;
                    tBg.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tBg.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    tObj.transform.localPosition = new Vector3(0.05f,-0.08f,-1);
                }

                R = r.Next(0,60);
                R -= 30;
                tObj.transform.eulerAngles = new Vector3(0,0,R);
                tObj.transform.GetComponent<SpriteRenderer>().color = new Color(0,0,0,1);
                arrObj1.Add(tObj);

                tVct = transform.position;
                // Stored as a per-frame drift, not a position: x falls between -0.003 and 0 and y
                // between 0.004 and 0.0069, so notes creep up and slightly left.
                w = r.Next(10, 14)/1000f;
                tVct.x = w - 0.013f;
                
                h = r.Next(40, 70)/10000f;
                tVct.y = h;
                arrDrift.Add(tVct);
                arrAge.Add(0);
            }
        }
        for (int i = 0; i < arrObj.Count; i++) {
            GameObject tBg = (GameObject)arrObj[i];
            Vector3 drift = (Vector3)arrDrift[i];
            tBg.transform.position = new Vector3(tBg.transform.position.x + drift.x, tBg.transform.position.y + drift.y, tBg.transform.position.z);
            int age = (int)arrAge[i];
            Color color = tBg.transform.GetComponent<SpriteRenderer>().color;
            if (isCreate == false){
                // Starting from alpha 0.8, losing 0.03 per frame clears a note in about 27 frames.
                color.a -= 0.03f;
            }else{
                // While adding, a note keeps its alpha for its first 21 frames, then loses 0.02
                // per frame and reaches zero about 40 frames later.
                if (color.a <= 1.8f && age > 20)
                {
                    color.a -= 0.02f;
                }
                
            }
            tBg.transform.GetComponent<SpriteRenderer>().color = color;

            GameObject tBg1 = (GameObject)arrObj1[i];
            // The note's alpha is twice the background's, so it stays more opaque than its
            // backdrop and both reach zero on the same frame.
            tBg1.transform.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, color.a*2f);

            arrAge[i] = age + 1;

            // While adding, a note is kept until it is over 100 frames old, even after its alpha
            // has reached zero.
            if ((isCreate == true && age > 100 && color.a <= 0f) || (isCreate == false && color.a <= 0f))
            {
                removeObj(i);
                i--;
            }
        }
    }

    public void startAddMusic() {
        // Resetting js makes a note spawn on each of the next four frames.
        isCreate = true;
        js = 0;
    }

    public void startRemoMusic() {
        // Existing notes switch to the faster 0.03 fade and are removed as soon as their alpha
        // reaches zero.
        isCreate = false;
    }

    private void removeObj(int indx){
        // Removes the same index from all four lists so they stay aligned, then destroys the clone
        // and its note.
        if (arrObj.Count > 0)
        {
            GameObject objs = (GameObject)arrObj[indx];
            GameObject objs1 = (GameObject)arrObj1[indx];
            arrObj.RemoveAt(indx);
            arrObj1.RemoveAt(indx);
            arrDrift.RemoveAt(indx);
            arrAge.RemoveAt(indx);
            UnityEngine.Object.Destroy(objs);
            UnityEngine.Object.Destroy(objs1);
        }
    }
}
