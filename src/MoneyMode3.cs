/*
 * Fountains banknotes up from this object while isState is true, six at a time every second frame,
 * each launched by a Rigidbody force. Spawned notes queue in arrMoney, and each spawn schedules
 * removeObj 0.3 s later, which takes the oldest note and either destroys it or, one time in three,
 * moves it to arrUpMoney with a drift direction. Update steers the drifting notes each frame, and
 * removeObj1, scheduled 0.5 s after each move, destroys the oldest. Both removals work first-in
 * first-out, relying on the Invoke delays firing in spawn order.
 */
using System;
using System.Collections;
using UnityEngine;

public class MoneyMode3 : MonoBehaviour
{
    public bool isState = false;
    public GameObject brick1m;
    GameObject moneyGameObject;
    int js = 0;
    System.Random r = null;

    System.Collections.ArrayList arrMoney = null;
    System.Collections.ArrayList arrUpMoney = null;
    /// <summary>
    /// Parallel to arrUpMoney: entry i is 1 for a leftward drift or 2 for rightward, for the note
    /// at the same index.
    /// </summary>
    System.Collections.ArrayList arrDirectionMoney = null;

    void Start()
    {
        Debug.Log("MoneyMode3->Start");
        r = new System.Random((int)DateTime.Now.Ticks);
        arrMoney = new System.Collections.ArrayList();
        arrUpMoney = new System.Collections.ArrayList();
        arrDirectionMoney = new System.Collections.ArrayList();
    }


    /// <summary>
    /// Runs before Start on first activation and again on every re-enable, destroying the notes
    /// still listed and replacing all three lists with empty ones.
    /// </summary>
    void OnEnable()
    {
        if (arrMoney != null)
        {
            foreach (GameObject note in arrMoney)
            {
                Destroy(note);
            }
            foreach (GameObject note in arrUpMoney)
            {
                Destroy(note);
            }
        }
        r = new System.Random((int)DateTime.Now.Ticks);
        arrMoney = new System.Collections.ArrayList();
        arrUpMoney = new System.Collections.ArrayList();
        arrDirectionMoney = new System.Collections.ArrayList();
    }



    void Update()
    {
        if (isState == true)
        {
            js++;
            if (js % 2 == 0)
            {
                for (int i = 0; i < 6; i++)
                {
                    GameObject note = Instantiate(brick1m);
                    note.transform.parent = transform.parent;//设置父物体
                    note.transform.localPosition = transform.position;//设置位置
                    note.transform.position = transform.position;
                    float x = transform.localPosition.x;
                    // Each note starts 0.10 to 0.49 units above this object's local position,
                    // spreading the burst vertically.
                    float y = transform.localPosition.y + (r.Next(10, 50) / 100f);
                    float z = transform.localPosition.z;
                    note.transform.localPosition = new Vector3(x, y, z);//设置位置

                    Vector3 initEuler = new Vector3(0, 0, r.Next(80, 100));
                    note.transform.eulerAngles = new Vector3(initEuler.x, initEuler.y, initEuler.z);
                    note.transform.localScale = new Vector3(10, 10, 10);


                    Rigidbody rigbody = note.GetComponent<Rigidbody>();
                    if (rigbody == null)
                    {
                        rigbody = note.AddComponent<Rigidbody>();
                    }
                    // 添加一个向上的力
                    int sd = r.Next(1, 150);
                    // sd of 1 to 149 becomes a sideways push: above 75 it is reduced and sent
                    // left, so 100 gives -25; otherwise it pushes right by 1 to 75. The upward
                    // force is always 300.
                    if (sd > 75)
                    {
                        sd = sd - 75;
                        rigbody.AddForce(-sd, 300, 0);
                    }
                    else
                    {
                        rigbody.AddForce(sd, 300, 0);
                    }

                    arrMoney.Add(note);

                    // Invoke calls by method name, so renaming removeObj means changing this
                    // string; one call is queued per note.
                    Invoke("removeObj", 0.3f);
                }
            }
        }
        else
        {

        }

        for (int i = 0; i < arrUpMoney.Count; i++)
        {
            GameObject note = (GameObject)arrUpMoney[i];
            if (note != null)
            {
                int index = (int)arrDirectionMoney[i];
                if (index == 1)
                {
                    Vector3 euler = note.transform.eulerAngles;
                    note.transform.eulerAngles = new Vector3(euler.x + 3f, euler.y, euler.z);
                    Rigidbody rig = note.GetComponent<Rigidbody>();
                    // Drifting notes pitch 3 degrees per frame and are pushed sideways by 7.5 and
                    // down by 20.1 every frame.
                    rig.AddForce(-7.5f, -20.1f, 0);
                }
                else
                {
                    Vector3 euler = note.transform.eulerAngles;
                    note.transform.eulerAngles = new Vector3(euler.x + 3f, euler.y, euler.z);
                    Rigidbody rig = note.GetComponent<Rigidbody>();
                    rig.AddForce(7.5f, -20.1f, 0);
                }
            }
        }
    }


    public void removeObj()
    {
        if (arrMoney.Count > 0)
        {

            GameObject note = (GameObject)arrMoney[0];
            if (note != null)
            {

                arrMoney.RemoveAt(0);
                // index 1 out of 1 to 3 keeps about one note in three as a drifting note; the rest
                // are destroyed at once.
                int index = r.Next(1, 4);
                if (index == 1)
                {
                    arrUpMoney.Add(note);
                    int direction = r.Next(1, 3);
                    arrDirectionMoney.Add(direction);
                    if (direction == 1)
                    {
                        Vector3 euler = new Vector3(r.Next(10, 30), -40, 90);
                        note.transform.eulerAngles = euler;
                    }
                    else
                    {
                        Vector3 euler = new Vector3(r.Next(10, 30), 120, 90);
                        note.transform.eulerAngles = euler;

                    }
                    Invoke("removeObj1", 0.5f);
                }
                else
                {
                    Destroy(note);
                }

            }


        }
    }

    public void removeObj1()
    {
        if (arrUpMoney.Count > 0)
        {
            GameObject note = (GameObject)arrUpMoney[0];
            if (note != null)
            {
                Destroy(note);
                // The direction entry is removed with its note so the two lists stay aligned.
                arrDirectionMoney.RemoveAt(0);
                arrUpMoney.RemoveAt(0);
            }
        }

    }



}
