/*
 * Builds and caches the game's data objects in static fields, so every LoadJson component in every
 * scene shares one copy of each. LoadJsonFromFile sets up or restores the GameStatus progress
 * record. The other loaders each parse a JSON string into a table object with Unity's JsonUtility
 * on the first call. Once a loader holds an object it returns that cached object and ignores its
 * argument, so the JSON text must be supplied on the first call.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class LoadJson : MonoBehaviour
{
    /// <summary>
    /// Unlike the table caches this field is private, so the GameStatus instance is reachable only
    /// through LoadJsonFromFile.
    /// </summary>
    static GameStatus tobj = null; // 创建控制元    
    public static GameStatusAll pobj = null; // 创建控制元    
    public static GameStatusArr poba = null; // 创建控制元    
    public static GameStatusArrName pobn = null; // 创建控制元    
    public static GameStatusShop pobshop = null; // 创建控制元    
    public static GameStatusAchieve pobaChieve = null; // 创建控制元    
    public static GameStatusBoxArard pobaBox = null; // 创建控制元    

    public GameStatus LoadJsonFromFile()
    {
        if (tobj == null)
        {
            tobj = new GameStatus();
            // A stored value of 10 under fristLogo marks a save that has already been set up; any
            // other value takes the reset branch.
            int fristLogo = tobj.getDataInt("fristLogo");

            if (fristLogo == 10)
            {
                tobj.UpdateAllData();
            }
            else
            {//fristLogo
                tobj.jewelCount = 0; //宝石数量
                tobj.gunCount = 0;   //枪数量
                tobj.greenCount = 0;   //绿色礼物
                tobj.redCount = 0;   //红色礼物
                tobj.catDoubleTime = 0;//猫时间
                // The gift and time counters are zeroed before UpdateAllData, while the level
                // fields below are set afterwards and written with DaveAllData.
                tobj.UpdateAllData();

                tobj.nowLevel = 1;
                tobj.maxValue = 0;
                tobj.arrShowCount = 4;
                tobj.nowLevelValue = 0;
                tobj.maxLevelValue = 0;
                tobj.DaveAllData();
                // The marker is written last, after DaveAllData, so later calls that read 10 take
                // the first branch instead of resetting.
                tobj.saveDataInt("fristLogo", 10);
            }

        }
       
        return tobj;

    }

    public GameStatusAll LoadJsonFromFilePass(string json = "")
    {
        if (pobj == null)
        {
            // The argument is parsed as JSON text, not opened as a file path.
            pobj = JsonUtility.FromJson<GameStatusAll>(json);
        }

        return pobj;

    }

    public GameStatusArr LoadJsonFromFileArrUpgrade(string json = "")
    {
        if (poba == null)
        {
            Debug.Log("poba.arrUpgrade[0].CriticalMoney" + json);
            // An empty string leaves poba null and returns null, so a later call with real JSON
            // can still load the table.
            if (json != string.Empty)
            {
                poba = JsonUtility.FromJson<GameStatusArr>(json);

                // The loops below only log five columns of every upgrade row, one column per pass;
                // they do not change poba.
                Debug.Log("poba.arrUpgrade[0].CriticalMoney" + poba.ArrUpgrade.Length);
                for (int a = 0; a < poba.ArrUpgrade.Length; a++)
                {
                    Debug.Log("ArrUpgrade[" + a + "]:" + poba.ArrUpgrade[a].NumberofBillsNum);
                }

                Debug.Log("***************************************");
                for (int a = 0; a < poba.ArrUpgrade.Length; a++)
                {
                    Debug.Log("ArrUpgrade[" + a + "]:" + poba.ArrUpgrade[a].BillsDenominationNum);
                }

                Debug.Log("***************************************");
                for (int a = 0; a < poba.ArrUpgrade.Length; a++)
                {
                    Debug.Log("ArrUpgrade[" + a + "]:" + poba.ArrUpgrade[a].HeadwearNum);
                }

                Debug.Log("***************************************");
                for (int a = 0; a < poba.ArrUpgrade.Length; a++)
                {
                    Debug.Log("ArrUpgrade[" + a + "]:" + poba.ArrUpgrade[a].torqueNum);
                }

                Debug.Log("***************************************");
                for (int a = 0; a < poba.ArrUpgrade.Length; a++)
                {
                    Debug.Log("ArrUpgrade[" + a + "]:" + poba.ArrUpgrade[a].eyeNum);
                }
            }
        }

        return poba;

    }

    public GameStatusArrName LoadJsonFromFileArrUpgradeName(string json = "")
    {
        if (pobn == null)
        {
            pobn = JsonUtility.FromJson<GameStatusArrName>(json);
            Debug.Log("poba.arrUpgradeName[0].CriticalMoney" + pobn.ArrUpgradeName.Length);
        }
        else
        {

        }

        return pobn;

    }

    public GameStatusShop LoadJsonFromFileShop(string json = "")
    {
        if (pobshop == null)
        {
            pobshop = JsonUtility.FromJson<GameStatusShop>(json);

            Debug.Log("poba.arrUpgrade[0].CriticalMoney" + pobshop.Shop.Length);


        }
        else
        {

        }

        return pobshop;

    }

    public GameStatusAchieve LoadJsonFromFileAchieve(string json = "")
    {
        if (pobaChieve == null)
        {
            pobaChieve = JsonUtility.FromJson<GameStatusAchieve>(json);
        }
        else
        {

        }

        return pobaChieve;

    }

    public GameStatusBoxArard LoadJsonFromFileBox(string json = "")
    {
        if (pobaBox == null)
        {
            // Same first-call-wins caching as the other loaders; the parsed table stays in pobaBox
            // for every later caller.
            pobaBox = JsonUtility.FromJson<GameStatusBoxArard>(json);

        }
        return pobaBox;

    }

}
