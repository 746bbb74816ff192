/*
 * Switches between three level effect groups by setting the emission rate of particle systems
 * found as named children of the three assigned objects. Start looks up the children once and
 * silences all six. setLv then turns on only the systems of the requested group at their preset
 * rates and zeroes the rest. Only the rate changes, so particles already emitted play out their
 * lifetime instead of vanishing.
 */
using UnityEngine;
using UnityEngine.UI;
public class FlameEffect : MonoBehaviour {
    public GameObject levelEffect1;
    public GameObject levelEffect2;
    public GameObject levelEffect3;
    private GameObject levelEffect1_1;
    private GameObject levelEffect2_1;
    private GameObject levelEffect2_2;
    private GameObject levelEffect2_3;
    private GameObject levelEffect3_1;
    private GameObject levelEffect3_2;
    /// <summary>
    /// These are particles per second used while a group is on: group 2's three systems use 20
    /// each, and group 3's two use 30 and 100.
    /// </summary>
    private float levelEffect1Num = 20;
    private float levelEffect2_1Num = 20;
    private float levelEffect2_2Num = 20;
    private float levelEffect2_3Num = 20;
    private float levelEffect3_1Num = 30;
    private float levelEffect3_2Num = 100;
    // Use this for initialization
    void Start () {
        // Transform.Find returns null when the child is missing, so .gameObject would throw here
        // and the remaining lookups would not run.
        levelEffect1_1 = levelEffect1.transform.Find("yan").gameObject;
        levelEffect2_1 = levelEffect2.transform.Find("yan").gameObject;
        levelEffect2_2 = levelEffect2.transform.Find("huo").gameObject;
        levelEffect2_3 = levelEffect2.transform.Find("huo1").gameObject;
        levelEffect3_1 = levelEffect3.transform.Find("yan").gameObject;
        levelEffect3_2 = levelEffect3.transform.Find("huo").gameObject;

        // The emission module is a struct that refers back to its particle system, so setting
        // rateOverTime on the local copy changes the live system; that is why one variable can be
        // reused for each system.
        var emission = levelEffect1_1.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
        emission = levelEffect2_1.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
        emission = levelEffect2_2.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
        emission = levelEffect2_3.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
        emission = levelEffect3_1.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
        emission = levelEffect3_2.transform.GetComponent<ParticleSystem>().emission;
        emission.rateOverTime = 0;
    }
    /// <summary>
    /// lv 0 silences everything, and 1 to 3 light only that group; any other value leaves every
    /// rate as it was. Call this only after Start, since the child references are set there.
    /// </summary>
    public void setLv(int lv)
    {
        if (lv == 0)
        {
            // Every branch writes all six rates, so the result never depends on which level was
            // set before.
            var emission = levelEffect1_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_3.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
        }
        else if (lv == 1)
        {
            // Level 1 has a single system, lit at 20 per second.
            var emission = levelEffect1_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect1Num;
            emission = levelEffect2_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_3.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
        }
        else if (lv == 2)
        {
            // Level 2 lights all three of its systems at 20 per second each, 60 in total.
            var emission = levelEffect1_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect2_1Num;
            emission = levelEffect2_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect2_2Num;
            emission = levelEffect2_3.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect2_3Num;
            emission = levelEffect3_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
        }else if (lv == 3)
        {
            // Level 3 lights its two systems at 30 and 100 per second.
            var emission = levelEffect1_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect2_3.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = 0;
            emission = levelEffect3_1.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect3_1Num;
            emission = levelEffect3_2.transform.GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = levelEffect3_2Num;
        }
    }
    
    void Update () {
		
	}
}
