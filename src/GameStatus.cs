/*
 * Holds the player's progress in fields and moves it to and from PlayerPrefs. UpdateAllData loads
 * every field, DaveAllData writes them all back, and AddValue and loadData push values into a UI
 * Text. Doubles are stored as floats, so large or finely detailed values are rounded when saved.
 * Achievement counts and a capped count live only under PlayerPrefs keys, with no field. The
 * remaining classes are serializable records, each wrapper holding one array of entries.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class GameStatus{
	/// <summary>
	/// Parallel to animName by index; the last entries of the two arrays differ.
	/// </summary>
	public string[] animPath = new string[]{"women1","men1","women2","men2","Van"};
	public string[] animName = new string[]{"women1","men1","women2","men2","armatureName"};

	public string[] animPathBoss = new string[]{"boss1","boss2"};
	public string[] animNameBoss = new string[]{"boss1","boss2"};

	public double maxValue ;
	public int nowLevel ;
	public double nowLevelValue;
	public double maxLevelValue ;

	public int jewelCount ;
	public int gunCount ;
	public int greenCount ;
	public int redCount ;
	public int catDoubleTime ;
	public int arrShowCount ;



	/// <summary>
	/// Only maxValue is persisted immediately; the other fields need DaveAllData.
	/// </summary>
	public void AddValue(double value,Text tex){
		maxValue += value;
		tex.gameObject.SetActive (true);
		tex.text = ToolTest.HumanReadableFilesize (maxValue);
		// Saving as float rounds the value: 123456789 is stored as 123456792.
		saveData ("maxValue",(float)maxValue);
	}

	/// <summary>
	/// Only a zero maxValue also activates the Text. Unknown names change nothing.
	/// </summary>
	public void loadData(string name,Text tex){

		if (name.Equals("maxValue")) {
			if (maxValue == 0) {
				tex.gameObject.SetActive (true);
				tex.text = "0";
			} else {
				tex.text = ToolTest.HumanReadableFilesize (maxValue);
			}
		} else if (name.Equals ("nowLevel")) {
			tex.text = nowLevel.ToString();
		}else if (name.Equals ("jewelCount")) {
			tex.text = jewelCount.ToString();
		}
	
	}

	public void saveData(string name,float value){
		PlayerPrefs.SetFloat(name,value);
	}

	public void saveDataInt(string name,int value){
		PlayerPrefs.SetInt(name,value);
	}

	public double getData(string name){
		
		// An absent key yields 0, the PlayerPrefs default.
		return PlayerPrefs.GetFloat(name);
	}

	public int getDataInt(string name){

		return PlayerPrefs.GetInt(name);
	}

	public void UpdateAllData(){
		maxValue = PlayerPrefs.GetFloat ("maxValue");
		nowLevel = PlayerPrefs.GetInt ("nowLevel");
		// A fresh save reads 0 here, so play starts at level 1.
		if (nowLevel < 1) {
			nowLevel = 1;
		}
		nowLevelValue = PlayerPrefs.GetFloat ("nowLevelValue");
		maxLevelValue = PlayerPrefs.GetFloat ("maxLevelValue");
		gunCount = PlayerPrefs.GetInt ("gunCount");
		greenCount = PlayerPrefs.GetInt ("greenCount");
		redCount = PlayerPrefs.GetInt ("redCount");
		catDoubleTime = PlayerPrefs.GetInt ("catDoubleTime");
		arrShowCount = PlayerPrefs.GetInt ("arrShowCount");
		jewelCount =  PlayerPrefs.GetInt ("jewelCount");
	}

	/// <summary>
	/// Mirror of UpdateAllData using the same keys; doubles are cast to float as in AddValue.
	/// </summary>
	public void DaveAllData(){
		PlayerPrefs.SetFloat ("maxValue",(float)maxValue);
		PlayerPrefs.SetInt ("nowLevel",nowLevel);
		PlayerPrefs.SetFloat ("nowLevelValue",(float)nowLevelValue);
		PlayerPrefs.SetFloat ("maxLevelValue",(float)maxLevelValue);
		PlayerPrefs.SetInt ("gunCount",gunCount);
		PlayerPrefs.SetInt ("greenCount",greenCount);
		PlayerPrefs.SetInt ("redCount",redCount);
		PlayerPrefs.SetInt ("catDoubleTime",catDoubleTime);
		PlayerPrefs.SetInt ("arrShowCount",arrShowCount);
		PlayerPrefs.SetInt ("jewelCount",jewelCount);

	}

	/// <summary>
	/// Adds num to the stored count under "achieveCount" + type (type 3 uses "achieveCount3"). A
	/// negative num lowers it, and there is no bound.
	/// </summary>
	public void setAchieveCount(int type ,int num){
		PlayerPrefs.SetInt("achieveCount" + type , getAchieveCount(type) + num);
	}

	public int getAchieveCount(int type){
		return PlayerPrefs.GetInt("achieveCount" + type );
	}

	/// <summary>
	/// Clamps the running total to 0..999: stored 995 + 10 saves 999, and 3 - 5 saves 0.
	/// </summary>
	public void saveRotoCount(int count){
		int total = PlayerPrefs.GetInt ("rotoCount")+count;
		if (total >999) {
			total = 999;
		} else if (total < 0) {
			total = 0;
		}

		PlayerPrefs.SetInt ("rotoCount", total);
	}
}

[Serializable]
public class GameStatusAll{
	/// <summary>
	/// One entry per level record.
	/// </summary>
	public GamePass[] Pass;
}

[Serializable]
public class GamePass{
	
	public int Id;
	public int Level;
	public int Plan;
	public string Dance;
	public string Boss;
	public string General;
	public string Life;
	public string PlayAtt;
	public string honour;
}

[Serializable]
public class GameStatusArr{
	public GameArrUpgrade[] ArrUpgrade;
}

[Serializable]
public class GameArrUpgrade{
	public string Id;
	public string Level;
	public string NumberofBillsMoeny;
	public string NumberofBillsNum;
	public string BillsDenominationMoney;
	public string BillsDenominationNum;
	public string CriticalMoney;
	public string CriticalNum;
	public string CriticalOdds;
	public string HeadwearMoney;
	public string HeadwearNum;
	public string HeadwearColor;

	public string hatMoney;
	public string hotChenge;
	public string hatNum;
	public string torqueMoney;
	public string torqueNum;
	public string torqueChenge;
	public string eyeMoney;
	public string eyeNum;
	public string eyeChenge;
	public string clothesMoney;
	public string clothesNum;
	public string clothesChenge;

}

[Serializable]
public class GameStatusArrName{
	public ArrUpgradeNameValue[] ArrUpgradeName;
}

[Serializable]
public class ArrUpgradeNameValue{
	public string Id;
	public string name;
	public string introduce;
	public string texture;
}

[Serializable]
public class GameStatusShop{
	public GameShop[] Shop;
}

[Serializable]
public class GameShop{
	
	public string Id;
	public string price;
	public string poros;
	public string textrue;
	public string introduce;
}

[Serializable]
public class GameStatusAchieve{
	public GameAchieve[] Achieve;
}

[Serializable]
public class GameAchieve{
	
	public string Id;
	public string name;
	public string introduce;
	public string value1;

	public string jewel;
}

[Serializable]
public class GameStatusBoxArard{
	public GameBoxArard[] BoxAward;
}

[Serializable]
public class GameBoxArard{
	
	public string Id;
	public string name;
	public string propsType;
	public string propsCount;
	public string textrue;
}
