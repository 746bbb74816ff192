/*
 * Spawns pairs of sprites around this object and drifts each pair slowly until its background
 * fades out and both sprites are destroyed. Each pair is a translucent copy of musicBg with one of
 * three note images on top. Spawning runs every 0.3 seconds while isCreate (set by startAddMusic)
 * or isState is true. The four ArrayLists are parallel: index i in arrObj, arrObj1, arrDrift and
 * arrAge describes the same pair, so every add and every removal must touch all four together.
 */
using UnityEngine;
using System.Collections;

public class MusicImage : MonoBehaviour
{
    public GameObject musicBg;
    public GameObject musicImage1;
    public GameObject musicImage2;
    public GameObject musicImage3;
    public bool isState=false;
    private float jsTime;
    ArrayList arrObj;
    ArrayList arrObj1;
    ArrayList arrAge;
    ArrayList arrDrift;
    System.Random r;
    bool isCreate;
    int js;
    void Start()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);
        arrObj = new ArrayList();
        arrAge = new ArrayList();
        arrDrift = new ArrayList();
        arrObj1 = new ArrayList();
    }

    // Update is called once per frame
    void Update()
    {
        jsTime += Time.deltaTime;
        js++;
        // startAddMusic resets js, so each of the first four frames after it spawns a pair in
        // addition to the 0.3 second timer. Subtracting 0.3 instead of zeroing keeps the leftover
        // time.
        if (jsTime > 0.3f || js<5)
        {
            if (jsTime > 0.3f)
                jsTime -= 0.3f;
            if (isCreate||isState)
            {
                Vector3 parentPos = transform.position;

                // Next(10, 90) / 30 gives about 0.33 to 2.97, so after minus 1 the pair lands
                // between about -0.67 and 1.97 units from the centre on each axis.
                float xUp = r.Next(10, 90) / 30f;
                parentPos.x = parentPos.x + xUp - 1;
                float yUp = r.Next(10, 90) / 30f;
                parentPos.y = parentPos.y + yUp - 1;
                GameObject childBg = Object.Instantiate(musicBg, parentPos, Quaternion.identity);
                childBg.SetActive(true);
                childBg.transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.6f);
                childBg.transform.parent = transform;
                childBg.transform.localScale = new Vector3(0.6f, 0.6f,0);
                arrObj.Add(childBg);
                GameObject image = null;
                int rs = r.Next(1, 4);
                if (rs == 1)
                {
                    image = Object.Instantiate(musicImage1, parentPos, Quaternion.identity);
                }
                else if (rs == 2)
                {
                    image = Object.Instantiate(musicImage2, parentPos, Quaternion.identity);
                }
                else if (rs == 3)
                {
                    image = Object.Instantiate(musicImage3, parentPos, Quaternion.identity);
                }
                // Tilts the note between -30 and 29 degrees.
                rs = r.Next(0, 60);
                rs = rs - 30;
                image.transform.eulerAngles = new Vector3(0, 0, rs);
                image.transform.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                image.SetActive(true);
                image.transform.parent = transform;
                image.transform.localScale = new Vector3(0.8f, 0.8f, 0);
                arrObj1.Add(image);
                parentPos = transform.position;
                // Per-frame drift: x is 0.010 to 0.013 minus 0.013, so zero or slightly leftward,
                // and y is 0.004 to 0.0069 upward. Only x and y of this vector are used.
                xUp = r.Next(10, 14) / 1000f;
                parentPos.x =  xUp-0.013f;
                yUp = r.Next(40, 70) / 10000f;
                parentPos.y = yUp;
                arrDrift.Add(parentPos);
                arrAge.Add(0);
            }
        }
        for (int i = 0; i < arrObj.Count; i++)
        {
            GameObject bg = (GameObject)arrObj[i];
            Vector3 drift = (Vector3)arrDrift[i];
            bg.transform.position = new Vector3(bg.transform.position.x + drift.x, bg.transform.position.y + drift.y, bg.transform.position.z);
            int age = (int)arrAge[i];
            Color c = bg.transform.GetComponent<SpriteRenderer>().color;
            // Only the background's alpha changes; the note keeps its colour. After startRemoMusic
            // every pair fades 0.03 per frame. While creating, a pair fades 0.02 per frame once it
            // is older than 50 frames, so a 0.6 background reaches zero about 30 frames later.
            if (!isCreate)
            {
                c.a -= 0.03f;
            }
            else
            {
                if (c.a <= 1.8f && age > 50)
                    c.a -= 0.02f;
            }


            bg.transform.GetComponent<SpriteRenderer>().color = c;
            GameObject bg1 = (GameObject)arrObj1[i];
            bg1.transform.position = new Vector3(bg1.transform.position.x + drift.x, bg1.transform.position.y + drift.y, 0);
            arrAge[i] = age + 1;

            // While creating, a pair that has faded to zero is kept until its age passes 100.
            // Removal shifts the lists, so i is stepped back to visit the next pair.
            if((isCreate&&age>100&&c.a<=0)||(!isCreate&&c.a<=0))
            {
                removeObj(i);
                i--;
            }
        }
    }
    public void startAddMusic()
    {
        isCreate = true;
        js = 0;
    }
    public void startRemoMusic()
    {
        isCreate = false;

    }
    void removeObj(int indx)
    {
        if (arrObj.Count > 0)
        {
            
            GameObject bg = (GameObject)arrObj[indx];
            GameObject image = (GameObject)arrObj1[indx];
            arrObj.RemoveAt(indx);
            arrObj1.RemoveAt(indx);
            arrDrift.RemoveAt(indx);
            arrAge.RemoveAt(indx);
            Destroy(bg);
            Destroy(image);

        }
    }
}
