/*
 * Showers banknotes from the scene object named MoneyMode2 while isState is true. Each frame
 * Update starts a PlayerAttack coroutine that waits one second, spawns one note and appends its
 * state to six parallel ArrayLists, where index i in each list belongs to the same note. Update
 * then moves every tracked note through timed phases of Rigidbody force, keeps it spinning, and
 * destroys it once its age reaches 150 frames.
 */
using UnityEngine;
using System.Collections;
using System;

public class MoneyMode2 : MonoBehaviour
{
    public GameObject brick1;
    public GameObject brick2;
    public GameObject brick3;

    System.Collections.ArrayList arrObj = null;
    System.Collections.ArrayList arrType = null;
    System.Collections.ArrayList arrAngles = null;
    System.Collections.ArrayList arrForce = null;
    System.Collections.ArrayList arrScale = null;
    System.Collections.ArrayList arrBei = null;
    System.Random r = null;
    int js = 0;
    /// <summary>
    /// Public and never changed inside this class, so spawning starts only when other code sets it.
    /// </summary>
    public bool isState = false;
    void Start()
    {
        r = new System.Random((int)DateTime.Now.Ticks);
        arrObj = new System.Collections.ArrayList();
        arrType = new System.Collections.ArrayList();
        arrAngles = new System.Collections.ArrayList();
        arrForce = new System.Collections.ArrayList();
        arrScale = new System.Collections.ArrayList();
        arrBei = new System.Collections.ArrayList();

    }

    void OnEnable()
    {
        // On first activation arrObj is still null because OnEnable runs before Start; on later
        // activations the notes spawned earlier are destroyed and the lists emptied.
        if (arrObj != null)
        {
            foreach (GameObject note in arrObj)
            {
                Destroy(note);
            }
            arrObj.Clear();
            arrType.Clear();
            arrAngles.Clear();
            arrForce.Clear();
            arrScale.Clear();
            arrBei.Clear();

        }
        else
        {
            r = new System.Random((int)DateTime.Now.Ticks);
            arrObj = new System.Collections.ArrayList();
            arrType = new System.Collections.ArrayList();
            arrAngles = new System.Collections.ArrayList();
            arrForce = new System.Collections.ArrayList();
            arrScale = new System.Collections.ArrayList();
            arrBei = new System.Collections.ArrayList();

        }

    }

    IEnumerator PlayerAttack()
    {

        float randomValue = r.Next(0, 20);
        // Every note waits a fixed second, so spawning begins one second after isState turns true
        // and then continues at one note per frame.
        yield return new WaitForSeconds(1);

        GameObject container = GameObject.Find("MoneyMode2");

        // The upper bound is exclusive, so index is 1 or 2.
        int index = r.Next(1, 3);
        GameObject prefabInstance;
        if (index == 1)
        {
            prefabInstance = Instantiate(brick1, container.transform.position, Quaternion.identity);

        }
        else if (index == 2)
        {
            prefabInstance = Instantiate(brick2, container.transform.position, Quaternion.identity);
        }
        else
        {
            prefabInstance = Instantiate(brick3, container.transform.position, Quaternion.identity);
        }

        // Instantiate already placed the note on the MoneyMode2 object; assigning through
        // transform.parent keeps that world position.
        prefabInstance.transform.parent = container.transform.parent;

        arrObj.Add(prefabInstance);
        Vector3 scaleValue = new Vector3(10, 10, 10);
        arrScale.Add(scaleValue);
        prefabInstance.transform.localScale = new Vector3(scaleValue.x, scaleValue.y, scaleValue.z);

        arrBei.Add(new Vector3(1f, 0, 0f));
        // r.Next(1, 6) returns 1 to 5; types 1 to 3 start pitched -90 degrees and later turn
        // forward, types 4 and 5 start at -180 and later turn backward.
        int noteType = r.Next(1, 6);
        // direction 1 to 219 minus 110 gives a sideways force from -109 to 109 centred on zero; y
        // is -39 to -31 and z is always 0 here.
        int direction = r.Next(1, 220);
        int speed = r.Next(1, 10);
        int size = r.Next(1, 20);

        if (noteType == 1)
        {
            arrType.Add(noteType);
            Vector3 vector = new Vector3(-90, 0, 0f);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
        else if (noteType == 2)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-90, angles, 0f);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
        else if (noteType == 3)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-90, 0, angles);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
        else if (noteType == 4)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-180, 0, 0f);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
        else if (noteType == 5)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-180, -angles, 0);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
        else if (noteType == 6)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-180, 0, -angles);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-110 + direction, -40 + speed, 0f);
            arrForce.Add(force);
        }
    }



    void Update()
    {
        if (isState == true)
        {
            js++;
            // js % 1 is always 0, so a new spawn coroutine starts on every frame that isState is
            // true.
            if (js % 1 == 0)
            {
                StartCoroutine(PlayerAttack());

            }
        }
        //逻辑处理
        for (int i = 0; i < arrObj.Count; i++)
        {
            GameObject obj = (GameObject)arrObj[i];
            // Notes destroyed elsewhere compare equal to null under Unity's equality and are
            // skipped, though their entries stay in the lists.
            if (obj == null)
            {// 如果敌人被摧毁
                continue;
            }
            else
            {
                // The scale is written back unchanged, so notes stay at 10 for their whole life.
                Vector3 scaleValue = (Vector3)arrScale[i];
                arrScale[i] = scaleValue;
                obj.transform.localScale = new Vector3(scaleValue.x, scaleValue.y, scaleValue.z);

                Vector3 ff = (Vector3)arrForce[i];
                // The note prefabs must carry a Rigidbody, since this result is used below without
                // a null check.
                Rigidbody aniRigidbody = obj.GetComponent<Rigidbody>();

                Vector3 bei = (Vector3)arrBei[i];
                bei.x++;
                arrBei[i] = bei;

                // Force phases by age bei.x: up to 10, stored x and y tripled; 11 to 30, no
                // sideways force and y doubled; 31 to 99, a random 0 to 39 push left; from 100, a
                // random 0 to 39 push right. A note with stored y -35 gets -105 at first, then
                // -70.
                float bb = bei.x > 10 ? 0 : 3;
                float hh = bei.x > 10 ? 2f : 3;
                if (bei.x > 30 && bei.x < 100) { aniRigidbody.AddForce(-r.Next(0,40), ff.y * hh, ff.z); }
                else if (bei.x >= 100) { aniRigidbody.AddForce(r.Next(0, 40), ff.y * hh, ff.z); }
                else
                {
                    aniRigidbody.AddForce(ff.x * bb, ff.y * hh, ff.z);
                }

                if ((int)arrType[i] == 1)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    // r.Next(1, 2) always returns 1, so x turns one degree per frame while y and z
                    // turn 1 to 4.
                    iv.x += r.Next(1, 2); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 2)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    iv.x += r.Next(1, 2); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 3)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    iv.x += r.Next(1, 2); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 4)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    // Types 4 to 6 turn the opposite way, subtracting the same amounts.
                    iv.x -= r.Next(1, 2); ;
                    iv.y -= r.Next(1, 5);
                    iv.z -= r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 5)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    iv.x -= r.Next(1, 2); ;
                    iv.y -= r.Next(1, 5);
                    iv.z -= r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 6)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    iv.x -= r.Next(1, 2); ;
                    iv.y -= r.Next(1, 5);
                    iv.z -= r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }

                if (bei.x >= 150)
                {
                    // Hiding the note first makes it vanish this frame, since Destroy takes effect
                    // only after the current Update; all six lists then drop index i together.
                    obj.gameObject.SetActive(false);
                    Destroy(obj);
                    arrObj.RemoveAt(i);
                    arrType.RemoveAt(i);
                    arrAngles.RemoveAt(i);
                    arrForce.RemoveAt(i);
                    arrScale.RemoveAt(i);
                    arrBei.RemoveAt(i);
                    i--;
                }
            }

        }
    }
}
