/*
 * Sprays banknote prefabs from the scene object named MoneyMode1 while isState is true: every
 * third frame Update starts three to six coroutines, each waiting a short random time before
 * spawning one note. Six ArrayLists hold per-note state in parallel, index i in each belonging to
 * the same note, so every add and removal must touch all six. Update then grows, pushes and spins
 * each note every frame and destroys it after about a hundred frames.
 */
using UnityEngine;
using System.Collections;
using System;

public class MoneyMode1 : MonoBehaviour
{
    public GameObject brick1m;
    public GameObject brick2m;
    public GameObject brick3m;

    public GameObject brick1red;
    public GameObject brick2red;
    public GameObject brick3red;

    /// <summary>
    /// The prefab set actually instantiated, filled from the m or red fields by UpdataYuzhi.
    /// </summary>
    GameObject brick1;
    GameObject brick2;
    GameObject brick3;

    System.Collections.ArrayList arrObj = null;
    System.Collections.ArrayList arrType = null;
    System.Collections.ArrayList arrAngles = null;
    System.Collections.ArrayList arrForce = null;
    System.Collections.ArrayList arrScale = null;
    /// <summary>
    /// Holds a Vector3 per note whose x is its frame age, starting at 1 and raised once per Update.
    /// </summary>
    System.Collections.ArrayList arrBei = null;
    System.Random r = null;
    int js = 0;
    int widthValue = 0;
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

        // Start runs after OnEnable on first activation, so the lists built there are replaced
        // here and the plain prefab set is selected; a red choice made before Start is
        // overwritten.
        UpdataYuzhi(1);
    }

    public void UpdataYuzhi(int type)
    {
        // Only 1 selects the plain set; any other value selects the red one.
        if (type == 1)
        {
            brick1 = brick1m;
            brick2 = brick2m;
            brick3 = brick3m;

        }
        else
        {
            brick1 = brick1red;
            brick2 = brick2red;
            brick3 = brick3red;
        }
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
        //控制左右宽度

        float showHeight = Screen.height / 1136;
        float showWidth = Screen.width / 640;
        float sh = showHeight < showWidth ? showHeight : showWidth;
        // Both divisions are integer, so a 640x1136 or 1080x1920 screen gives 1 and 1, sh = 1 and
        // widthValue = 180, while a screen under 640 wide gives sh = 0 and widthValue = 200.
        widthValue = (int)(200 - 20 * sh);

        isState = true;
    }

    public void PlayerAttack()
    {
        if (isState == false)
        {
            isState = true;
            js = 0;

        }
    }

    void PlayerAttackS()
    {
        // r.Next(3, 7) returns 3 to 6, the number of notes launched this round.
        int noteCount = r.Next(3, 7);
        for (int b = 0; b < noteCount; b++)
        {
            StartCoroutine(addMoneyMode1());
        }

    }

    private System.Collections.IEnumerator addMoneyMode1()
    {
        float randomValue = r.Next(10, 50);
        // Staggers notes by 0.10 to 0.49 s so a round does not appear in a single frame.
        yield return new WaitForSeconds(randomValue / 100);

        GameObject container = GameObject.Find("MoneyMode1");
        int index = r.Next(1, 4);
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

        prefabInstance.transform.localPosition = container.transform.position;
        prefabInstance.transform.position = container.transform.position;
        // Assigning through transform.parent keeps the world position just set, so the note starts
        // on the MoneyMode1 object but lives under its parent.
        prefabInstance.transform.parent = container.transform.parent;
        prefabInstance.transform.localScale = new Vector3(1, 1, 1);
        prefabInstance.transform.eulerAngles = new Vector3(0, 0, 0);
        arrObj.Add(prefabInstance);
        Vector3 scaleValue = new Vector3(10, 10, 10);
        arrScale.Add(scaleValue);
        prefabInstance.transform.localScale = new Vector3(scaleValue.x, scaleValue.y, scaleValue.z);

        arrBei.Add(new Vector3(1f, 0, 0f));

        int noteType = r.Next(1, 3);
        int direction = r.Next(1, widthValue);
        int speed = r.Next(1, 10);
        int size = r.Next(1, 20);

        if (noteType == 1)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(-angles, 0, 0f);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            // With widthValue 180, direction 1 to 179 gives x from -89 to 89, a sideways spread
            // centred on zero; y is -39 to -31 and z -39 to -21.
            Vector3 force = new Vector3(-(widthValue / 2) + direction, -40 + speed, -40 + size);
            arrForce.Add(force);
        }
        else if (noteType == 2)
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(0, angles, 0f);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-(widthValue / 2) + direction, -40 + speed, -40 + size);
            arrForce.Add(force);
        }
        else
        {
            arrType.Add(noteType);
            float angles = r.Next(1, 180);
            Vector3 vector = new Vector3(0, 0, angles);
            prefabInstance.transform.eulerAngles = vector;
            arrAngles.Add(vector);

            Vector3 force = new Vector3(-(widthValue / 2) + direction, -40 + speed, -40 + size);
            arrForce.Add(force);
        }
    }

    void Update()
    {
        if (isState == true)
        {
            js++;
            if (js % 3 == 0)
            {
                PlayerAttackS();

            }
        }
        //逻辑处理
        for (int i = 0; i < arrObj.Count; i++)
        {
            // Entries whose note was destroyed elsewhere compare equal to null under Unity's
            // equality and are skipped, though they stay in the lists.
            GameObject obj = (GameObject)arrObj[i];
            if (obj == null)
            {// 如果敌人被摧毁
                continue;
            }
            else
            {
                Vector3 scaleValue = (Vector3)arrScale[i];
                // Scale grows by 0.02 per frame from 10, reaching 11.98 when the note is removed
                // at age 100.
                scaleValue.x += 0.02f;
                scaleValue.y += 0.02f;
                scaleValue.z += 0.02f;
                arrScale[i] = scaleValue;
                obj.transform.localScale = new Vector3(scaleValue.x, scaleValue.y, scaleValue.z);

                Vector3 ff = (Vector3)arrForce[i];
                Rigidbody aniRigidbody = obj.GetComponent<Rigidbody>();
                Vector3 bei = (Vector3)arrBei[i];
                bei.x++;
                arrBei[i] = bei;

                // For the first ten frames of age the sideways and vertical forces are tripled;
                // afterwards sideways force stops and only the stored y and z apply, so notes fan
                // out early and then drift.
                float bb = bei.x > 10 ? 0 : 3;
                float hh = bei.x > 10 ? 1f : 3;
                aniRigidbody.AddForce(ff.x * bb, ff.y * hh, ff.z);

                if ((int)arrType[i] == 1)
                {
                    Vector3 iv = (Vector3)arrAngles[i];

                    // Each frame every axis turns a further 1 to 4 degrees, identically for each
                    // type; the type only decided the starting angle.
                    iv.x += r.Next(1, 5); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 2)
                {
                    Vector3 iv = (Vector3)arrAngles[i];

                    iv.x += r.Next(1, 5); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }
                else if ((int)arrType[i] == 3)
                {
                    Vector3 iv = (Vector3)arrAngles[i];
                    iv.x += r.Next(1, 5); ;
                    iv.y += r.Next(1, 5);
                    iv.z += r.Next(1, 5);
                    arrAngles[i] = iv;
                    obj.transform.eulerAngles = new Vector3(iv.x, iv.y, iv.z);
                }

                // A note is destroyed once its age reaches exactly 100, about 99 Update calls
                // after spawning, and its entries are removed from all six lists at the same
                // index.
                if (bei.x == 100)
                {
                    Destroy(obj);
                    arrObj.RemoveAt(i);
                    arrType.RemoveAt(i);
                    arrAngles.RemoveAt(i);
                    arrForce.RemoveAt(i);
                    arrBei.RemoveAt(i);
                    arrScale.RemoveAt(i);
                    i--;

                }
            }

        }
    }
}
