/*
 * Runs the main tap-to-attack loop of a Unity scene and the side systems that hang off it. Update
 * limits held-pointer taps to one check per 0.1 s. Each hit's damage is built from the per-level
 * stats, the combo multiplier, a crit roll and a purchased multiplier, then passed to CallAnim,
 * which damages the current monsters or spawns new ones. Kill callbacks go through AddNum to
 * intoBoosOrOrdinary, which adds progress and picks normal or boss spawns; a challenge boss kill
 * leads through GameLvUp and CloseChestUp to LvUpgrade. InitData runs only from the Pass.json load
 * callback. Audio slots, daily sign-in, wheel spins, offline popups, a flying deer and a seasonal
 * window share this component's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 此脚本放场景中全局单例GameObject上
/// </summary>
public class TouchTest : MonoBehaviour {
    /// <summary>
    /// Position of the last registered hit. runTypeOne measures pointer travel from it, and
    /// releasing the button resets it to the origin.
    /// </summary>
    private Vector3 _Pos = new Vector3(0, 0, 0);
    /// <summary>
    /// CallAnim only deals damage or spawns while this is true. The move actions (action,
    /// actionLeft) clear it; the kill callbacks, goAway and the boss-intro callback set it again.
    /// </summary>
    private bool IsRun = true;
    private double maxLife = 100;
    private TipsText tips;
    public GameStatus load;
    public PersonMotion person;
    public Text maxLabel;
    public Text nowLv;
    public Text JewelText;

    /// <summary>
    /// Combo multiplier applied to every tap and prop hit. Update moves it along the ladder 1, 1.5,
    /// 3, 4 from the hit count of each 0.7 s window.
    /// </summary>
    public float multipleType = 1f;
    /// <summary>
    /// True whenever no tap is registering this frame. ReState reads it before stepping the
    /// multiplier down.
    /// </summary>
    private bool nowmultiple = true;

    /// <summary>
    /// Upper bound of the crit multiplier. strikeLabel truncates it to int and includes it in the
    /// roll.
    /// </summary>
    public float AttStrikeMax = 1;
    /// <summary>
    /// Crit multiplier for the next hit. A value of 1 means no crit, and every damage calculation
    /// resets it to 1 after using it.
    /// </summary>
    private float getAttStrike = 1;
    /// <summary>
    /// roleAtt, life and boss keep these defaults until the Pass.json row for the current level is
    /// parsed. Boss HP is life times boss.
    /// </summary>
    private float roleAtt = 1;
    private float life = 1;
    private float boss = 4f;
    private AnimatController animaController;


    public GameObject leftSpecial;
    public GameObject rightSpecial;
    public GameObject animaControllerObject;
    public GameObject FlameEffectObj;
    public GameObject guanzhongObj;


    private float flameEffectTime = 0;
    /// <summary>
    /// Seconds accumulated toward the next 0.7 s multiplier evaluation in Update.
    /// </summary>
    private float multipleTimeJs = 0;
    public PlatformHorn UI;

    public GameObject scrollbarLvBg;
    public Scrollbar scrollbarLv;

    /// <summary>
    /// Seconds away from the app before the offline popup is offered, both at launch and on resume.
    /// </summary>
    private int maxTime = 60;
    /// <summary>
    /// Threshold set by ChengeState: 22 in state 1 and 2 in state 2. runTypeOne treats it as a
    /// pixel distance, and runTypeTwo treats it as a call count.
    /// </summary>
    private int maxMoveCount = 0;
    /// <summary>
    /// 1 is the tap mode handled in Update. 2 is the hold-to-fire mode handled in FixedUpdate, and
    /// Update's tap branches skip it.
    /// </summary>
    public int stateGone = 0;
    /// <summary>
    /// 1 spawns a pair of normal monsters and 2 spawns a single boss. runGuilv counts monster
    /// cycles toward switching between them.
    /// </summary>
    private int animType = 0;
    private int runGuilv = 0;
    /// <summary>
    /// Hits counted in the current 0.7 s window, incremented by multipleNum and cleared at each
    /// evaluation.
    /// </summary>
    private int multipleTime = 0;
    public float AttStrikeJILu;
    public float AttStrikeMin;
    /// <summary>
    /// Per-kill rewards from the level row: honour goes to maxValue through AddValue, and General
    /// goes to level progress.
    /// </summary>
    private float honour = 0;
    private float General = 0;
    /// <summary>
    /// Flat bonus added after all multipliers, so crits and combos do not scale it.
    /// </summary>
    public float addRoleAtt = 0;
    private EventSystem eventsystem;


    private GraphicRaycaster RaycastInCanvas;
    public MoneyMode1 moneymode1;
    public MoneyMode2 moneymode2;
    public MoneyMode3 moneymodeleft;
    public MoneyMode3 moneymoderight;
    /// <summary>
    /// Reseeded with a fixed value by Start, so spawn choices, crit rolls and prop positions follow
    /// the same sequence on every launch.
    /// </summary>
    public System.Random random;

    private bool IsOff_line = true;
    public LoadJson loadJsonShow;
    public FileManager TextFileRead;

    //初始化
    public int initTime = 0;


    private bool off_lineJIHuo = false;//离线自动点击激活，默认不激活
    public GameObject offLine;
    public GameObject arrnew;
    public GameObject chengjiunew;
    public bool IsCatShow = false;


    //计算猫状态，进行倍数奖励
    public int initCat = 0;
    /// <summary>
    /// Cat hit damage is catAtt * doubleNum + catAddAtt; with the defaults that is 1 * 1 + 0 = 1.
    /// </summary>
    public float catAtt = 1;
    public int doubleNum = 1;//猫倍数奖励
    public float catAddAtt = 0;

    public bool IsStop = false;//是否禁止创建方块

    //创建于点击宝箱
    public int chestMax = 10;
    public int chestMaxVanish = 15;
    public GameObject chest;//创建于点击宝箱
    public GameObject chestBtn;
    public bool IsShowChest = false;
    /// <summary>
    /// Kills since the chest counters were last reset by ShowChest(false).
    /// </summary>
    public int chestInit = 0;//当前过多少关卡
    public GameStatusBoxArard box;//倍数奖励

    //优化反复调用代码
    private float clockTime = 0;
    private FlameEffect FlameEffectC;
    public PlatformHorn PlatformHornC;
    private guanzhong guanzhongC;

    //一下两段播放音乐
    private AudioSource[] m_ArrayMusic;
    private AudioSource back1;
    private AudioSource back2;
    private AudioSource back3;
    private AudioSource back4;
    private AudioSource back5;
    private AudioSource back6;
    public AudioClip audio1;
    public AudioClip audio2;
    public AudioClip audio3;

    private int playerTime = 0;
    public GameObject upChest;

    /// <summary>
    /// Final damage multiplier: PerpetualBeiNum sets it to 2 when the "perpetualBei" preference
    /// equals 10, otherwise to 1.
    /// </summary>
    public int beiNum = 1;

    #region 离线点击
    /// <summary>
    /// Frame counter; each time it passes 36000, Update runs LineTimeContrast and starts over.
    /// </summary>
    public int lineTime = 0;
    #endregion

    #region 签到领取
    public bool IsShowNew = false;
    public GameObject newShow;
    public GameObject showSign;
    #endregion

    #region 活动
    /// <summary>
    /// "month:day" bounds parsed by shengDan, read as month 12, day 24 and month 1, day 6.
    /// </summary>
    public string dateMin = "12:24";
    public string dateMax = "1:6";

    /// <summary>
    /// Hour bounds used by timeJudge; both ends are exclusive.
    /// </summary>
    public int noonTimeMin = 12;
    public int noonTimeMax = 15;

    public int afterTimeMin = 20;
    public int afterTimeMax = 23;


    /// <summary>
    /// Set to 2 inside the seasonal window and to 1 outside it by timeJudge.
    /// </summary>
    private int christmasAtt = 1;


    private bool Isshowsheng = false;
    private string[] dateMinList;
    private string[] dateMaxList;
    private int shengyueMin = 0;
    private int shengriMin = 0;
    private int shengyueMax = 0;
    private int shengriMax = 0;


    private int initChrist = 0;
    #endregion



    #region 小鹿
    //小鹿
    private float hshilderValue1 = -321;
    private float hshilderValue2;
    private float hshilderValue0 = -7;
    public bool IsShowLu = false;
    private int initlu = 0;
    public GameObject luYuzhi;
    public GameObject luBtn;
    public GameObject deerChest;

    /// <summary>
    /// Frame counter for the deer. Past maxShowTime frames (36000) the deer starts flying and the
    /// counter restarts.
    /// </summary>
    public int showTime = 0;
    private int maxShowTime = 36000;

    /// <summary>
    /// Chooses which path moveDeer follows and flips between 1 and 2 on every appearance.
    /// </summary>
    private int Deertype = 2;

    //点击鹿
    private Vector3 start1 = new Vector3(4.43f, 5.27f, 0f);
    private Vector3 end1 = new Vector3(-5.58f, 1.85f, 0f);
    private Vector3 start2 = new Vector3(5.7f, 0.97f, 0f);
    private Vector3 end2 = new Vector3(-5.91f, 7.95f, 0f);
    private float speed = 1f;
    #endregion

    #region 闯关
    public GameObject upLvLayer;

    /// <summary>
    /// True while the boss challenge is active. In that state a boss kill goes through action4 to
    /// GameLvUp instead of through AddNum.
    /// </summary>
    private bool isUpState = false;

    public GameObject challengeObj;
    public Button challengeBtn;

    public GameObject startBoosLayer;
    #endregion

    #region 转动信箱
    public GameObject rotonewObj;
    public bool rotonewIshow = false;
    #endregion

    /// <summary>
    /// Fixed-time accumulator that lets FixedUpdate's state-2 logic run once per 0.09 s.
    /// </summary>
    private float skillTime = 0;

    public Camera mainCamera;


    public musiccon musicController;

    public GameObject newGuide;
    public NewGuide newGuideObj;
    private int initCount = 0;

    public Transform canvasTransform;

    /// <summary>
    /// Holds seconds since the Unix epoch when saved on pause, and the elapsed seconds after a
    /// resume or launch.
    /// </summary>
    private int timestamp;
    // Use this for initialization
    void Start () {
        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Must run before Update calls timeJudge, because it parses the month and day bounds and
        // only then enables the check.
        shengDan();//圣诞节
        GuildShow();

        // Needs at least six AudioSource components on the object named Canvas. Index 0 is
        // player1's dedicated slot, and 1 to 5 form player2's pool.
        m_ArrayMusic = GameObject.Find("Canvas").GetComponents<AudioSource>();
        back1 = m_ArrayMusic[0];
        back2 = m_ArrayMusic[1];
        back3 = m_ArrayMusic[2];
        back4 = m_ArrayMusic[3];
        back5 = m_ArrayMusic[4];
        back6 = m_ArrayMusic[5];
        // A missing preference (-1) counts as sound on and is stored as 5; any other stored value
        // mutes all six sources.
        int serverType = PlayerPrefs.GetInt("yinxiao", -1);
        if (serverType == 5 || serverType == -1)
        {
            PlayerPrefs.SetInt("yinxiao", 5);
            back1.volume = 1;
            back2.volume = 1;
            back3.volume = 1;
            back4.volume = 1;
            back5.volume = 1;
            back6.volume = 1;
        }
        else
        {
            back1.volume = 0;
            back2.volume = 0;
            back3.volume = 0;
            back4.volume = 0;
            back5.volume = 0;
            back6.volume = 0;
        }

        Application.runInBackground = true;

        // Setting state 1 before ChengeState makes maxMoveCount 22 for tap mode.
        stateGone = 1;
        ChengeState();

        tips = new TipsText();
        tips.initData();
        tips.setState(stateGone);

        // A fixed seed gives the same random sequence on every run.
        random = new System.Random(1000);
        loadJsonShow = new LoadJson();
        load = loadJsonShow.LoadJsonFromFile();

        // InitData is called only from the Pass.json callback, so Update works with the default
        // level stats until that callback has run.
        TextFileRead = gameObject.AddComponent<FileManager>();
  
        TextFileRead.LoadFileByStreamingAssets("Pass.json", FileType.String, (p) =>{Debug.Log("pass :" + (p as string));
            // nowLevel is 1-based, so level 1 reads Pass[0]. The numeric fields are strings parsed
            // with float.Parse, which throws on text that is not a number.
            load.maxLevelValue = loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel-1].Plan;
            roleAtt = float.Parse(loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel - 1].PlayAtt);
            life = float.Parse(loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel - 1].Life);
            boss = float.Parse(loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel - 1].Boss);
            honour = float.Parse(loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel - 1].honour);
            General = float.Parse(loadJsonShow.LoadJsonFromFilePass(p as string).Pass[load.nowLevel - 1].General);

            Debug.Log("load.maxLevelValue " + load.maxLevelValue);
            Debug.Log("roleAtt" + roleAtt);
            Debug.Log("life " + life);
            Debug.Log("boss" + boss);
            Debug.Log("honour" + honour);
            Debug.Log("General" + General);
            InitData();
        });

        // Hands the upgrade-name JSON to loadJsonShow; nothing in this class reads the result
        // directly.
        TextFileRead.LoadFileByStreamingAssets("ArrUpgradeName.json", FileType.String, (p) => {
            Debug.Log("ArrUpgradeName :" + (p as string));
            loadJsonShow.LoadJsonFromFileArrUpgradeName(p as string);
        });

        // Clears IsStop so Update's combat logic runs.
        GoonRun();

        // Grants the daily wheel spin if the day has changed, then records the current time for
        // LineTimeContrast.
        RotoBood();
	}

    #region 全局通知移动音频

    // 插入多个声音播放
    public void player1(AudioClip audio, AudioCallBack next = null)
    {
        // Slot 1 restarts only when it is empty or the clip differs. Repeated calls with the same
        // clip are ignored until next1 clears the slot after the clip length.
        if (back1.clip == null || audio != back1.clip)
        {
            back1.clip = audio;
            back1.Play();
            if (next == null)
            {
                next = next1;
            }
            // Frees the slot after the clip's length in seconds. A caller-supplied next replaces
            // the clearing callback, so the slot stays occupied unless that callback clears it.
            StartCoroutine(DelayedCallback(back1.clip.length, next));
        }
    }

    public void player2(AudioClip audio, AudioCallBack next = null)
    {
        // Uses the first empty slot among back2 to back6. When all five hold clips, the sound is
        // not played.
        if (back2.clip == null)
        {
            back2.clip = audio;
            back2.Play();
            if (next == null)
            {
                next = next2;
            }
            StartCoroutine(DelayedCallback(back2.clip.length, next));
        }
        else if (back3.clip == null)
        {
            back3.clip = audio;
            back3.Play();
            if (next == null)
            {
                next = next3;
            }
            StartCoroutine(DelayedCallback(back3.clip.length, next));
        }
        else if (back4.clip == null)
        {
            back4.clip = audio;
            back4.Play();
            if (next == null)
            {
                next = next4;
            }
            StartCoroutine(DelayedCallback(back4.clip.length, next));
        }
        else if (back5.clip == null)
        {
            back5.clip = audio;
            back5.Play();
            if (next == null)
            {
                next = next5;
            }
            StartCoroutine(DelayedCallback(back5.clip.length, next));
        }
        else if (back6.clip == null)
        {
            back6.clip = audio;
            back6.Play();
            if (next == null)
            {
                next = next6;
            }
            StartCoroutine(DelayedCallback(back6.clip.length, next));
        }
    }

    /// <summary>
    /// Plays audio3 through the pooled slots.
    /// </summary>
    public void playerDell()
    {
        player2(audio3,null);
    }

    //等待
    private IEnumerator DelayedCallback(float time, AudioCallBack callback)
    {
        // Waits in scaled game time, then invokes the callback that normally clears the slot.
        yield return new WaitForSeconds(time);
        callback();
    }

    public void next1()
    {
        back1.clip = null;
    }
    /// <summary>
    /// Signature for the clip-finished callbacks passed to player1 and player2.
    /// </summary>
    public delegate void AudioCallBack();

    public void next2()
    {
        back2.clip = null;
    }

    public void next3()
    {
        back3.clip = null;
    }

    public void next4()
    {
        back4.clip = null;
    }

    public void next5()
    {
        back5.clip = null;
    }

    public void next6()
    {
        back6.clip = null;
    }

    /// <summary>
    /// Changes only the volumes; unlike Start, it does not write the "yinxiao" preference.
    /// </summary>
    public void CloseYinYue(bool isOn)
    {
        if (isOn)
        {
            back1.volume = 1;
            back2.volume = 1;
            back3.volume = 1;
            back4.volume = 1;
            back5.volume = 1;
            back6.volume = 1;
        }
        else
        {
            back1.volume = 0;
            back2.volume = 0;
            back3.volume = 0;
            back4.volume = 0;
            back5.volume = 0;
            back6.volume = 0;
        }
    }

    #endregion

    #region 全局通知
    /// <summary>
    /// Runs once from the Pass.json callback, after the level stats are parsed. It builds the
    /// monster controller, restores UI values, checks sign-in, wires the deer and challenge
    /// buttons, and checks offline time.
    /// </summary>
    private void InitData() {

        // Raycaster used by CheckGuiRaycastObjects to ignore taps that land on UI.
        RaycastInCanvas = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();

        //本地化数据
        load.loadData("maxValue", maxLabel);


        animType = 1;
        animaController = new AnimatController();
        animaController.initData(animaControllerObject);
        // Scales with the square of the level: at level 2 it becomes 100 + 100 * 4 = 500.
        maxLife += maxLife * (load.nowLevel * load.nowLevel);//每关HP加成

        // With IsRun true and no monsters yet, a zero-damage call spawns the first normal pair.
        CallAnim(0);

        load.loadData("nowLevel", nowLv);

        JewelRefresh();

        InitLvValue();

        moneymode1.transform.gameObject.SetActive(true);
        moneymode1.isState = false;
        moneymode2.isState = false;
        moneymodeleft.isState = false;
        moneymoderight.isState = false;
        UI.isState = true;

        FlameEffectC = FlameEffectObj.transform.GetComponent<FlameEffect>();
        PlatformHornC = UI.transform.GetComponent<PlatformHorn>();
        guanzhongC = guanzhongObj.transform.GetComponent<guanzhong>();



        // The invariant "yyyy:MM:dd" format guarantees that splitting on ':' gives year, month and
        // day integers.
        string data = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture);
        string data1 = PlayerPrefs.GetString("DataTime");
        // An empty stored date means the player has never signed in.
        if (data1.Equals(string.Empty))
        {
            Debug.Log("没有签到 第一次登陆");
            IsShowNew = true;
        }
        else
        {
            string[] time1 = data.Split(':');
            int year1 = int.Parse(time1[0]);
            int month1 = int.Parse(time1[1]);
            int day1 = int.Parse(time1[2]);



            string[] time2 = data1.Split(':');
            int year2 = int.Parse(time2[0]);
            int month2 = int.Parse(time2[1]);
            int day2 = int.Parse(time2[2]);



            // Shows sign-in only when today is later than the stored date, compared field by
            // field; a stored date in the future leaves it hidden.
            if (year1 > year2)
            {
                IsShowNew = true;
            }
            else if (year1 == year2)
            {
                if (month1 > month2)
                {
                    IsShowNew = true;
                }
                else if (month1 == month2)
                {
                    if (day1 > day2)
                    {
                        IsShowNew = true;

                    }
                }
            }
        }
        // While the guide is open the popup waits; GuildFinish shows it when the guide ends.
        if (IsShowNew && !newGuideObj.getNewGuideOpen())
        {
            showQiandao();
        }
        //小鹿
        luBtn.transform.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // Seeds from the tick count truncated to int. Next(0, 8) returns 0 to 7, so each of
            // the eight rewards has a 1 in 8 chance.
            System.Random rd = new System.Random((int)System.DateTime.Now.Ticks);
            int chestItemInt = rd.Next(0, 8);
            Debug.Log("随机宝箱内物品：" + chestItemInt);
            Debug.Log("点击了鹿 ");
            deerChest.SetActive(true);
            if (chestItemInt == 0)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(101, 35, null);
            }
            else if (chestItemInt == 1)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(101, 60, null);
            }
            else if (chestItemInt == 2)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(104, 1, null);
            }
            else if (chestItemInt == 3)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(105, 1, null);
            }
            else if (chestItemInt == 4)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(106, 1, null);
            }
            else if (chestItemInt == 5)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(107, 1, null);
            }
            else if (chestItemInt == 6)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(103, 3000, null);
            }
            else if (chestItemInt == 7)
            {
                deerChest.GetComponent<ChestView1Layer>().setItem(103, 5000, null);
            }
            // Hides the deer and stops its movement once the reward is set.
            deerChest.GetComponent<ChestView1Layer>().IsCus = true;
            OnclickDeer();
        });

        //主界面挑战
        challengeBtn.onClick.AddListener(delegate ()
        {
            // Toggles the mode. In challenge state it removes the boss and returns to normal after
            // 0.5 s; otherwise it removes both monsters and shows the boss intro, whose callback
            // spawns the boss.
            if (isUpState)
            {
                challengeObj.transform.Find("Label").transform.GetComponent<Text>().text = "CHALLENGE";
                if (animaController.alone != null)
                {
                    animaController.alone.dellObj();
                    animaController.alone = null;
                }
                
                Debug.Log("切换普通");
                // Invoke looks goAway up by name, so renaming that method breaks the switch back.
                Invoke("goAway", 0.5f);
            }
            else {
                challengeObj.transform.Find("Label").transform.GetComponent<Text>().text = "GO AWAY";
                if (animaController.alone != null)
                {
                    animaController.alone.dellObj();
                    animaController.alone = null;
                }
                if (animaController.alone1 != null)
                {
                    animaController.alone1.dellObj();
                    animaController.alone1 = null;
                }
                //杀了旧对象
                isUpState = true;
                // isUpState is already true when the intro callback calls CallAnim, so the spawned
                // boss takes the challenge branch.
                startBoosLayer.SetActive(true);
                startBoosLayer.GetComponent<StartBoos>().setActionObj(()=> {
                    startBoosLayer.SetActive(false);
                    IsRun = true;
                    animType = 2;
                    runGuilv = 0;
                    CallAnim(0);
                });
                js002.logEvent("Challenge boos");
            }
        });
        // A fallback lookup in case the component was not found earlier.
        if (PlatformHornC == null)
        {
            PlatformHornC = UI.transform.GetComponent<PlatformHorn>();
        }
        PlatformHornC.setHornlv(1);

        //60s已上未打开离线动画
        TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
        // "Quit" holds the epoch seconds saved by OnApplicationPause, and 0 means none was saved.
        // For example, saved 1000 and now 1100 gives 100, which is over 60, so the popup shows.
        timestamp = PlayerPrefs.GetInt("Quit", 0);
        if (timestamp > 0)
        {
            timestamp = (int)sinceEpoch.TotalSeconds - timestamp;
            Debug.Log("进入前台" + timestamp);
            if (timestamp > maxTime)
            {
                Debug.Log("进入前台" + newGuideObj.getNewGuideOpen());
                Debug.Log("进入前台" + newGuideObj.getNewGuideSteps());
                // The offline popup is skipped while the guide is open.
                if (!newGuideObj.getNewGuideOpen()) {
                    CallOffLine(timestamp);
                }
            }
        }
    }
    #endregion

    // Update is called once per frame
    void Update () {
        #region 礼包
        // Counts frames rather than seconds, so the deer's interval depends on the frame rate; at
        // 60 fps, 36000 frames is ten minutes.
        showTime++;
        if (showTime > maxShowTime) {
            showTime = 0;
            IsShowLu = true;
            if (Deertype == 2)
            {
                Deertype = 1;
            }
            else {
                Deertype = 2;
            }
        }
        //移动鹿
        if (IsShowLu)
        {
            // Moves the deer every second frame: initlu goes 1, then 2, then moveDeer runs and
            // initlu resets.
            initlu++;
            if (initlu > 1)
            {
                moveDeer();
                initlu = 0;
            }
        }
        #endregion

        //刷新进度条
        double scrollbarLvValue = load.nowLevelValue / load.maxLevelValue;
        if (scrollbarLv.size > scrollbarLvValue)
        {
            scrollbarLv.size = (float)scrollbarLvValue;
        }
        else if (scrollbarLv.size < scrollbarLvValue)
        {
            scrollbarLv.size += 0.005f;
            if (scrollbarLv.size > scrollbarLvValue)
            {
                scrollbarLv.size = (float)scrollbarLvValue;
            }
        }

        // The "new" badge stays hidden while the guide is open.
        if (!newGuideObj.getNewGuideOpen())
        {
            newShow.SetActive(IsShowNew);
        }
        else
        {
            newShow.SetActive(false);
        }
        #region 转盘领取信箱
        // Reads the spin count from PlayerPrefs every frame to show or hide the wheel badge.
        int rotoCount = PlayerPrefs.GetInt("rotoCount");
        if (rotoCount > 0)
        {
            rotonewIshow = true;
        }
        else {
            rotonewIshow = false;
        }
        rotonewObj.SetActive(rotonewIshow);
        #endregion


        #region 音乐播放
        // Plays audio1 through the pool on every 1000th frame.
        playerTime++;
        if (playerTime%1000 == 0) {
            player2(audio1,null);
        }
        #endregion
        

        //返回键退出游戏
        if (Application.platform == RuntimePlatform.Android)
        {//按下ESC表示返回
            // On Android the back button arrives as Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                js002.exit();
            }
        }

        // When combat is stopped, Update returns here. The deer, progress bar, badges, audio and
        // back button above have already run, but the cat, taps, multiplier, offline and seasonal
        // checks are skipped.
        if (IsStop)//如果静止创建返回
        {
            return;
        }

        #region 猫计算
        if (IsCatShow)
        {
            // The cat attacks once every 60 frames while it is shown.
            initCat++;
            if (initCat == 60)
            {
                initCat = 0;
                CatSttCall();
            }
        }

        #endregion

        #region 防止第一次下滑计算
        // A pointer over any UI graphic blocks the tap and ends the frame early. The tap timer,
        // multiplier window, offline counter and seasonal check then do not advance that frame.
        if (RaycastInCanvas != null && CheckGuiRaycastObjects())// return true if we have raycast result to ui(including images and buttons which their alpha values are greater than 0)
        {
            moneymode1.isState = false;
            return;
        }

        // Only frames that pass the UI check add to the 0.1 s tap timer.
        clockTime += Time.deltaTime;

        #endregion
        //最重要的计算挣钱的点击处
        if (Input.GetMouseButton(0) && stateGone != 2)
        {
            Vector3 _nowPos = Input.mousePosition;
            // A held button gets at most one hit check per 0.1 s of accumulated time, which is
            // about ten per second.
            if (clockTime > 0.1f) {
                clockTime = 0;
                // Only state 1 tries to register a hit; the horn update below happens in any state
                // except 2.
                if (stateGone == 1)
                {
                    runTypeOne(_nowPos);
                }

                //新亮烛台点击
                PlatformHornC.setHornlv(2);
            }
        }
        else if (Input.GetMouseButtonUp(0) && stateGone != 2)
        {
            // Resetting to the origin means the next press is measured from (0,0), which usually
            // exceeds the movement threshold.
            _Pos = new Vector3(0, 0, 0);

            //新亮烛台
            PlatformHornC.setHornlv(1);
        }
        else
        {
            // With no input, the tap is marked idle and the fire mode is turned off.
            nowmultiple = true;

            moneymode1.isState = false;
        }

        #region 倍数计算
        // Every 0.7 s the window's hit count moves the multiplier: at most 1 hit resets it to 1.
        // From 1, 2 or more hits give 1.5; from 1.5, 3 or more give 3; from 3 or 4, 3 or more give
        // 4. Any other count keeps the multiplier and clears the counter, so 1.5 with 2 hits stays
        // 1.5.
        multipleTimeJs += Time.deltaTime;

        if (multipleTimeJs > 0.7f)
        {
            // Subtracting rather than zeroing keeps the leftover time for the next window.
            multipleTimeJs -= 0.7f;

            if (multipleTime <= 1)
            {
                multipleType = 1f;
                multipleTime = 0;
                FlameEffectC.setLv(0);
                PlatformHornC.setlv(0);
                guanzhongC.setLv(0);
            }
            else if (multipleType == 1f && multipleTime > 1)
            {
                multipleType = 1.5f;
                multipleTime = 0;
                FlameEffectC.setLv(1);
                PlatformHornC.setlv(1);
                guanzhongC.setLv(1);
            }
            else if (multipleType == 1.5f && multipleTime > 2)
            {
                multipleType = 3f;
                multipleTime = 0;
                FlameEffectC.setLv(2);
                PlatformHornC.setlv(2);
                guanzhongC.setLv(2);
            }
            else if (multipleType >= 3 && multipleTime >= 3)
            {
                multipleType = 4f;
                multipleTime = 0;
                FlameEffectC.setLv(3);
                PlatformHornC.setlv(3);
                guanzhongC.setLv(3);
            }
            else
            {
                multipleTime = 0;
            }
        }
        #endregion

        #region 离线时间
        // Checks the wheel-spin timer every 36000 frames.
        lineTime++;
        if(lineTime>36000){
            lineTime = 0;
            LineTimeContrast();
        }
        #endregion
        #region 圣诞节
        // Re-evaluates the seasonal window every 61 frames once shengDan has parsed the bounds.
        initChrist++;
        if (initChrist > 60 && Isshowsheng)
        {
            initChrist = 0;
            timeJudge();
        }
        #endregion
    }

    #region 计算属性
    /// <summary>
    /// Runs the hold-to-fire mode of state 2 at a fixed rate; in any other state it keeps both side
    /// modes off.
    /// </summary>
    void FixedUpdate()
    {
        //闯关操作部分计算
        if (stateGone == 2)
        {
            // Fires once per 0.09 s of fixed time. The first press triggers the shoot animation,
            // whose callback enables both side modes; while they are on, each tick fires Props2 at
            // the pointer.
            skillTime += Time.deltaTime;
            if (skillTime > 0.09f)
            {
                skillTime -= 0.09f;
                if (Input.GetMouseButton(0))
                {
                    // While the side modes are off, a press starts the shoot animation; Props2
                    // then fires on each later tick, once the animation callback has switched the
                    // modes on.
                    if (!moneymodeleft.isState)
                    {
                        person.isCu = true;
                        person.shootState(() => {
                            moneymodeleft.isState = true;
                            moneymoderight.isState = true;
                            ChengeState();
                        });
                    }
                    if (moneymodeleft.isState)
                    {
                        Vector3 _nowPos1 = Input.mousePosition;
                        Props2(_nowPos1);
                    }
                }
                else
                {
                    // Releasing the button drops the side modes and returns the character to
                    // waiting.
                    if (moneymodeleft.isState) {
                        moneymodeleft.isState = false;
                        moneymoderight.isState = false;
                        person.isCu = false;
                        person.waitState();
                    }
                }
            }
        }
        else
        {
            // Runs every fixed step outside state 2, so the side modes cannot stay on after
            // leaving it.
            moneymodeleft.isState = false;
            moneymoderight.isState = false;
        }
    }
    #endregion
    #region 逻辑


    /// <summary>
    /// Registers a hit only if the pointer moved more than maxMoveCount pixels on either axis since
    /// the last hit. With 22, going from (100,100) to (110,130) gives dy = 30 and counts, while
    /// holding still does not.
    /// </summary>
    private void runTypeOne(Vector3 _nowPos)
    {
        //移动 1 效果
        Vector3 minus = _Pos - _nowPos;
        if (Math.Abs(minus.x) > maxMoveCount || Math.Abs(minus.y) > maxMoveCount)
        {
            player1(audio2, null);

            showTips(_nowPos);

        }
        else
        {

            nowmultiple = true;
            moneymode1.isState = false;

        }
    }

    //普通攻击
    private void runTypeTwo(Vector3 _nowPos)
    {
        // Registers a hit on every maxMoveCount-th call and then resets the count.
        initCount++;
        if (initCount == maxMoveCount) { 
            player1(audio2, null);

            initCount = 0;
            showTips(_nowPos);
        }
    }

    //状态改变
    public void ChengeState()
    {
        // Only states 1 and 2 change the threshold; any other value keeps the previous one.
        if (stateGone == 1)
        {
            maxMoveCount = 22;
        }
        else if (stateGone == 2)
        {
            maxMoveCount = 2;
        }
    }

    //点击调用动画
    private void showTips(Vector3 pos)
    {
        // Marks the tap as active before the hit is processed.
        nowmultiple = false;
        // The hit counts toward the multiplier window before damage is computed.
        multipleNum();
        //计算暴击
        strikeLabel();

        //火球态
        moneymode1.isState = true;
        moneymode1.PlayerAttack();
        //飘字的tip
        double damage = 0;
        // Damage is roleAtt * multiplier * crit * beiNum + addRoleAtt; for example 10 * 1.5 * 2 *
        // 1 + 5 = 35. A crit shows larger floating text and is spent here.
        if (getAttStrike > 1)
        {
            damage = (double)roleAtt * multipleType * getAttStrike * beiNum + addRoleAtt;
            tips.FlyTo(damage, pos, canvasTransform, 1.2f);
            getAttStrike = 1;
        }
        else {
            damage = (double)roleAtt * multipleType * beiNum + addRoleAtt;
            tips.FlyTo(damage, pos, canvasTransform, 1f);
        }
        
        //调用动画
        if (multipleType < 3f)
        {
            person.MainDance(1);
        }
        else
        {
            person.MainDance(2);
        }
        // Passes the same damage to the monsters that the floating text showed.
        CallAnim(damage);

        //存储
        _Pos = pos;
        //存储成就
        load.setAchieveCount(1, 1);
        // Achievement 1 counts taps, and achievement 2 adds the damage truncated to int.
        load.setAchieveCount(2, (int)damage);
    }
    #endregion
    #region 离开挑战boos，进入普通模式

    /// <summary>
    /// Leaves challenge mode. Because the challenge button cleared the boss, CallAnim spawns a
    /// fresh normal pair.
    /// </summary>
    private void goAway() {
        Debug.Log("挑战普通");
        IsRun = true;
        isUpState = false;
        animType = 1;
        runGuilv = 0;
        CallAnim(0);
    }

    #endregion
    #region 关卡怪出现物体调用

    /// <summary>
    /// Deals dropValue to the live monsters or, when they are missing, spawns new ones. A zero
    /// dropValue with live monsters does nothing, which lets callers use CallAnim(0) as
    /// spawn-if-needed.
    /// </summary>
    private void CallAnim(double dropValue)
    {
        //怪移动
        System.Action action = () => {
          // Runs when the right or single monster finishes. Every third normal cycle switches to a
          // boss, and any boss cycle switches back to normal.
          animaController.alone = null;
          runGuilv = runGuilv + 1;
          if (animType >= 2) { 
              animType = 1;
              runGuilv = 0;
          }
          if (runGuilv == 3 && animType == 1)
          {
              animType = 2;
              runGuilv = 0;
          }
            rightSpecial.SetActive(true);


            IsRun = false;
        };
        // The left monster only clears its own reference and shows its effect; it does not count
        // toward runGuilv.
        System.Action actionLeft = () =>
        {
            animaController.alone1 = null;

            //界面动态出现特效
            leftSpecial.SetActive(true);

            IsRun = false;
        };
        //成就开启
        System.Action<string> action3 = (string name) => {
            // Kill callback for normal monsters and non-challenge bosses. The two monsters of a
            // pair share it, but AddNum collapses calls that arrive within 0.01 s into one
            // progress step.
            Debug.Log("action3()");
            // 成就
            if (name.Equals("men1"))
            {
                load.setAchieveCount(12, 1);
            }
            else if (name.Equals("women1"))
            {
                load.setAchieveCount(13, 1);
            }
            else if (name.Equals("boss1"))
            {
                load.setAchieveCount(11, 1);
            }
            Debug.Log("isUpState" + isUpState);
            IsRun = true;
          
            AddNum();
        };
        // Passed only for a boss in challenge state, so that kill advances toward level-up instead
        // of adding progress.
        System.Action<string> action4 = (string name) => {
            Debug.Log("action4()");
            IsRun = true;

            //游戏过关
            GameLvUp();
        };

        //怪物死亡动作
        if (animType == 1 && IsRun)
        {
            // Both monsters of a pair take the same damage from each hit.
            if (animaController.alone && animaController.alone1)
            {
                if (dropValue != 0)
                {
                    animaController.alone.DropBlood(dropValue, action, action3);
                    animaController.alone1.DropBlood(dropValue, actionLeft, action3);
                }
            }
            else
            {
                // If either monster of the pair is missing, a whole new pair is spawned.
                UI.transform.GetComponent<PlatformHorn>().whereabouts();
                //创建人
                //随机数 0-5 人
                int normalR = random.Next(0, 5);
                int normalL = 0;
                // Next(0, 5) returns 0 to 4, and re-rolling until the values differ gives the two
                // sides different monster types.
                while (true)
                {
                    int normalLr = random.Next(0, 5);

                    if (normalR != normalLr) {
                        normalL = normalLr;
                        break;
                    }
                }


                normalR = normalR > 4 ? 4 : normalR;
                normalL = normalL > 4 ? 4 : normalL;


                //倍数计息器
                CancelInvoke("rotateCameraAdd");
                CancelInvoke("rotateCameraSubtr");
                rotateCameraSubtr();

                // Each monster of the pair gets life as its HP.
                animaController.AddAniamTow(life, load.animPath[normalR], load.animName[normalR], life, load.animPath[normalL], load.animName[normalL]);

                // Spawning a normal pair leaves challenge state and resets the button label.
                if (challengeObj.activeInHierarchy == true)
                {
                    //正常
                    isUpState = false;
                    challengeObj.transform.Find("Label").transform.GetComponent<Text>().text = "CHALLENGE";
                }
            }
        }
        else if (animType == 2 && IsRun)
        {
            // Boss mode uses only alone; alone1 is not used here.
            if (animaController.alone)
            {
                if (dropValue != 0)
                {
                    if (isUpState)
                    {
                        animaController.alone.DropBlood(dropValue, action, action4);
                    }
                    else {
                        animaController.alone.DropBlood(dropValue, action, action3);
                    }
                }
            }
            else {
                UI.transform.GetComponent<PlatformHorn>().whereabouts();
                // Next(0, 10) returns 0 to 9. Values 6 to 9 (4 in 10) pick boss 0, and values 0 to
                // 5 (6 in 10) pick boss 1.
                int bossIndex = random.Next(0, 10);
                if (bossIndex>5){
                    bossIndex = 0;
                }
                else {
                    bossIndex = 1;
                }
                //倍数计息器
                CancelInvoke("rotateCameraAdd");
                CancelInvoke("rotateCameraSubtr");
                rotateCameraAdd();
                // Boss HP is life * boss, for example 50 * 4 = 200. Challenge and normal spawns
                // differ only in the fourth argument, 30 against 0.
                if (isUpState)
                {
                    //正常
                    animaController.AddAniam(life * boss, load.animPathBoss[bossIndex], load.animNameBoss[bossIndex], 30, action3);
                }
                else {
                    animaController.AddAniam(life * boss, load.animPathBoss[bossIndex], load.animNameBoss[bossIndex], 0, action3);
                }
            }
        }
    }
    private void rotateCameraAdd() {

    }
    private void rotateCameraSubtr()
    {

    }
    #endregion
    #region 防止第一次下载点UI

    /// <summary>
    /// Raycasts only the Canvas's GraphicRaycaster at the current mouse position; any hit counts as
    /// over UI.
    /// </summary>
    private bool CheckGuiRaycastObjects()
    {
        PointerEventData eventData = new PointerEventData(eventsystem);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<RaycastResult> list = new List<RaycastResult>();
        RaycastInCanvas.Raycast(eventData, list);

        return list.Count > 0;
    }
    #endregion
    #region 成功击败调用方块

    private void AddNum()
    {
        // Cancelling before scheduling means several kills within 0.01 s lead to a single
        // intoBoosOrOrdinary call.
        CancelInvoke("intoBoosOrOrdinary");
        Invoke("intoBoosOrOrdinary", 0.01f);
    }

    //->1->2   ->6 结束教程
    private void intoBoosOrOrdinary() {
        // Guide steps 1, 2 and 6 advance on a kill.
        int iGuideSteps = newGuideObj.getNewGuideSteps();
        if (iGuideSteps == 1 || iGuideSteps == 2 || iGuideSteps == 6) {
            newGuideObj.nextGuide();
        }
        //增加对应的数值和进度条显示
        load.AddValue(honour, maxLabel);
        // progress / maxLevelValue at 1 or more means the level bar is full.
        load.nowLevelValue = load.nowLevelValue + General;
        
        double scrollbarLvValue = load.nowLevelValue / load.maxLevelValue;

        //进度启动
        scrollbarLvBg.SetActive(true);
        // Flash chain: the background is on at once, off at 0.2 s, on at 0.4 s and off at 0.6 s.
        Invoke("scrollbarLvBgTwinkle", 0.2f);
        //判断是否该挑战boss
        if ((float)scrollbarLvValue >= 1)
        {
            // A full bar shows the challenge button. The first kill at full for a level starts the
            // boss challenge automatically; later kills spawn normal monsters.
            challengeObj.SetActive(true);

            //闯关是否次数0-6
            int passCount = PlayerPrefs.GetInt("pass"+load.nowLevel, 0);
            // The counter is stored per level: for level 3 the key is "pass3".
            if (passCount <= 0)
            {
                isUpState = true;
                animType = 2;
                runGuilv = 0;
                CallAnim(0);
                challengeObj.transform.Find("Label").transform.GetComponent<Text>().text = "GO AWAY";
            }
            else {
                isUpState = false;
                animType = 1;
                runGuilv = 0;
                CallAnim(0);
            }
            // Incremented on every kill while the bar is full, not only when the boss challenge
            // starts.
            PlayerPrefs.SetInt("pass" + load.nowLevel, passCount + 1);
        }
        else
        {
            CallAnim(0);
            challengeObj.SetActive(false);
        }
        //本地保存数据
        load.saveData("nowLevelValue", (float)load.nowLevelValue);
        // Saves progress and reads it back through load.
        load.getData("nowLevelValue");



        //计算是否出现宝箱
        chestInit++;
        // After chestMax kills, a chest appears if none is shown and no sign-in is pending.
        // Otherwise, past chestMaxVanish kills it is hidden, which resets the count and re-rolls
        // the limits to 8–14 and 16–21.
        if (chestInit > chestMax)
        {
            if (!IsShowChest && !IsShowNew)
            {
                ShowChest(true);
            }
            else if (chestInit > chestMaxVanish)
            {
                ShowChest(false);
            }
            
        }
        
    }

    /// <summary>
    /// Second step of the flash chain started in intoBoosOrOrdinary; each step schedules the next
    /// by name.
    /// </summary>
    private void scrollbarLvBgTwinkle() {
        scrollbarLvBg.SetActive(false);
        Invoke("scrollbarLvBgTwinkle1", 0.2f);
    }
    private void scrollbarLvBgTwinkle1()
    {
        Invoke("scrollbarLvBgTwinkle2", 0.2f);
        scrollbarLvBg.SetActive(true);
    }

    private void scrollbarLvBgTwinkle2()
    {
        scrollbarLvBg.SetActive(false);
    }

    #endregion
    #region 等级提升

    /// <summary>
    /// Advances the level, reloads the stats from row nowLevel-1 and resets progress. At 60 or
    /// above the level is stepped back and not saved, so 59 reads Pass[59] and then returns to 59.
    /// </summary>
    private void LvUpgrade()
    {
        load.nowLevel = load.nowLevel + 1;
        load.nowLevelValue = 0;
        // Each field reads the row again through LoadJsonFromFilePass; the row index uses the
        // level just incremented.
        load.maxLevelValue = loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].Plan;
        roleAtt = float.Parse(loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].PlayAtt);
        life = float.Parse(loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].Life);
        boss = float.Parse(loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].Boss);
        honour = float.Parse(loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].honour);
        General = float.Parse(loadJsonShow.LoadJsonFromFilePass(string.Empty).Pass[load.nowLevel - 1].General);
        // The level is saved and shown only while it stays below 60.
        if (load.nowLevel < 60)
        {
            load.saveDataInt("nowLevel", load.nowLevel);
            load.loadData("nowLevel", nowLv);
        }
        else {
            load.nowLevel = load.nowLevel - 1;
        }

        //本地化数据
        scrollbarLv.size = 0;



        load.saveData("nowLevelValue", (float)load.nowLevelValue);
        load.getData("nowLevelValue");
    }

    //初始化配置
    private void InitLvValue()
    {
        Debug.Log("load.nowLevelValue " + load.nowLevelValue);
        Debug.Log("load.maxLevelValue " + load.maxLevelValue);
        // Sets the bar without animation and shows the challenge button only if the saved progress
        // is already full.
        double scrollbarLvValue = load.nowLevelValue / load.maxLevelValue;
        scrollbarLv.size = (float)scrollbarLvValue;
        if (scrollbarLvValue < 1)
        {
            challengeObj.SetActive(false);
        }
        else {
            challengeObj.SetActive(true);
        }
    }
    #endregion
    #region 倍数计数

    /// <summary>
    /// Called once per registered hit; Update reads and clears the count every 0.7 s.
    /// </summary>
    private void multipleNum() {
        multipleTime++;
    }
    #endregion
    #region 暴击

    //暴击
    private void strikeLabel()
    {
        // AttStrikeJILu is a fraction turned into a percentage. Next(1, 100) rolls 1 to 99, so 0.2
        // gives 20 and rolls 1 to 19 crit, 19 of 99.
        int strikeChance = (int)(AttStrikeJILu * 100);
        int roll = random.Next(1, 100);

        //暴击概率
        if (strikeChance > roll)
        {
            // The upper bound is made inclusive: min 2 and max 3 yield 2 or 3. Both bounds are
            // truncated to int.
            getAttStrike = random.Next((int)AttStrikeMin, (int)AttStrikeMax + 1);
        }
    }

    //关闭火球恢复初始
    private void ReState()
    {
        // When idle, steps the multiplier down one rung: 4 to 3 to 1.5 to 1, with anything else
        // set to 1.
        if (nowmultiple)
        {
            if (multipleType == 4f)
            {
                multipleType = 3f;
            }
            else if (multipleType == 3f)
            {
                multipleType = 1.5f;
            }
            else if (multipleType == 1.5f)
            {
                multipleType = 1f;
            }
            else
            {
                multipleType = 1f;
            }
        }
    }
    #endregion

    #region 道具攻击

    /// <summary>
    /// Two hits at random screen points, scaled from a 640×1136 layout. On a 1136-tall screen y
    /// falls in 284–999, and on a 640-wide screen x falls in 100–539.
    /// </summary>
    public void Props1() {
        if (!IsStop)
        {
            for (int i = 0; i < 2; i++)
            {
                int y1 = random.Next(284 * Screen.height / 1136, 1000 * Screen.height / 1136);
                int x1 = random.Next(100 * Screen.width / 640, 540 * Screen.width / 640);
                double damage = 0;
                if (getAttStrike > 1)
                {
                    damage = (double)roleAtt * multipleType * getAttStrike * beiNum + addRoleAtt;
                    getAttStrike = 1;
                }
                else
                {
                    damage = (double)roleAtt * multipleType * beiNum + addRoleAtt;
                }
                // Props1 hits count toward the multiplier window.
                multipleNum();
                tips.FlyTo(damage, new Vector3(x1, y1, 0), canvasTransform, 1f);

                if (multipleType < 3)
                {
                    person.MainDance(1);
                }
                else
                {
                    person.MainDance(2);
                }
                CallAnim(damage);
            }
        }
    }

    /// <summary>
    /// Two hits at the given point with the same damage formula as a tap; unlike Props1, these hits
    /// do not add to the multiplier count.
    /// </summary>
    public void Props2(Vector3 _nowPos) {
        if (!IsStop)
        {
            for (int i = 0; i < 2; i++)
            {
                float y1 = _nowPos.y;
                float x1 = _nowPos.x;
                double damage = 0;
                if (getAttStrike > 1)
                {
                    damage = (double)roleAtt * multipleType * getAttStrike * beiNum + addRoleAtt;
                    getAttStrike = 1;
                }
                else
                {
                    damage = (double)roleAtt * multipleType * beiNum + addRoleAtt;
                }
                tips.FlyTo(damage, new Vector3(x1, y1, 0), canvasTransform, 1f);

                if (multipleType < 3)
                {
                    person.MainDance(1);
                }
                else
                {
                    person.MainDance(2);
                }
                CallAnim(damage);
            }
        }
    }

    /// <summary>
    /// Forwards the material type to the fire-mode object.
    /// </summary>
    public void UpdateMaterial(int type) {
        moneymode1.UpdataYuzhi(type);
    }

    /// <summary>
    /// Reloads the jewel count into its label through load.
    /// </summary>
    public void JewelRefresh() {
        load.loadData("jewelCount", JewelText);
    }

    /// <summary>
    /// 是否显示成就更新
    /// </summary>
    public void showAchieveState(bool state) {
        // Toggles the achievement badge.
        chengjiunew.SetActive(state);
    }

    /// <summary>
    /// 是否显示升级更新
    /// </summary>
    /// <param name="state"></param>
    public void showUpState(bool state) {
        arrnew.SetActive(state);
    }
    #endregion
    #region 离线8小时仅离线
    //离线时间(单位s)
    private void CallOffLine(int timestamp) {
        // Shows the offline layer and passes it the seconds spent away.
        offLine.SetActive(true);
        offLine.GetComponent<Off_LineLayer>().initData(timestamp);//离线时间差
    }

    /// <summary>
    /// Resets the offline flags when the offline reward is used.
    /// </summary>
    public void UseOffLine() {
        off_lineJIHuo = false;//离线动画激活
        IsOff_line = true;
    }
    #endregion

    #region 方法重置

    /// <summary>
    /// On pause, saves epoch seconds under "Quit". On resume, turns them into elapsed seconds and
    /// offers the offline popup past 60 s unless the guide is open.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
        // InitData reads the same "Quit" key at the next launch.
        if (pause == true)
        {
            timestamp = (int)sinceEpoch.TotalSeconds;
            PlayerPrefs.SetInt("Quit", timestamp);
            Debug.Log("进入后台" + timestamp);
        }
        else
        {
            // If nothing was saved, the default 0 makes the elapsed time the full epoch seconds.
            timestamp = PlayerPrefs.GetInt("Quit");
            timestamp = (int)sinceEpoch.TotalSeconds - timestamp;
            Debug.Log("进入前台" + timestamp);
            if (timestamp > maxTime && !newGuideObj.getNewGuideOpen())
            {
                CallOffLine(timestamp);
            }
        }
    }


    #endregion


    #region 猫攻击
    /// <summary>
    /// Fires one cat hit at a fixed screen point.
    /// </summary>
    private void CatSttCall()
    {
        Debug.Log("Screen.width:" + Screen.width);
        Debug.Log("Screen.width比例:" + (640.0f / Screen.width));
        // Uses integer division: width 1080 gives 1080 / 5 * 3 = 648, and height is divided by 3
        // as a float.
        showTipsOne(new Vector3(Screen.width / 5 * 3, Screen.height / 3f, 0));

    }

    /// <summary>
    /// Cat hits show the tap hit effect and damage monsters.
    /// </summary>
    private void showTipsOne(Vector3 pos)
    {
        moneymode1.isState = true;
        moneymode1.PlayerAttack();
        // Cat damage ignores the combo multiplier, crits and beiNum; it also adds nothing to the
        // multiplier count or achievements.
        tips.FlyTo(catAtt * doubleNum + catAddAtt, pos, canvasTransform, 1f);
        //调用动画
        CallAnim(catAtt * doubleNum + catAddAtt);
    }

    #endregion

    #region 停止战斗

    //停止战斗
    public void StopRun()
    {
         // Blocks Update's combat logic and turns off the fire effect; GoonRun lifts the block.
         IsStop = true;
        moneymode1.isState = false;
        FlameEffectC.setLv(0);
    }


    /// <summary>
    /// Clears the stop flag so Update's combat logic resumes.
    /// </summary>
    public void GoonRun() {
        IsStop = false;
        
    }
    #endregion


    #region 宝箱
    public void ShowChest(bool show)
    {
        // While the guide is open nothing changes, so chestInit keeps counting.
        if (!newGuideObj.getNewGuideOpen())
        {
            //有过奖励且过关有打到boss则显示
            chest.SetActive(show);
            chestBtn.SetActive(show);
            IsShowChest = show;
            // Only hiding resets the kill count and re-rolls both limits.
            if (!show)
            {
                chestInit = 0;//回归0的计算方式
                chestMax = random.Next(8, 15);
                chestMaxVanish = random.Next(16, 22);
            }
        }
    }
    #endregion


    #region 购买倍数2倍
    /// <summary>
    /// Reads the stored flag; only the value 10 doubles damage.
    /// </summary>
    public void PerpetualBeiNum() {
        int bei = PlayerPrefs.GetInt("perpetualBei");
        if (bei == 10)
        {
            beiNum = 2;
        }
        else {
            beiNum = 1;
        }
        
    }
    #endregion

    #region 闯关卡
    /// <summary>
    /// A challenge boss kill stops combat and shows the level-up layer, whose callback opens the
    /// chest. Outside challenge state it only spawns again.
    /// </summary>
    private void GameLvUp() {
        if (isUpState)
        {
            //开启宝箱界面
            challengeObj.SetActive(false);
            StopRun();
            upLvLayer.SetActive(true);
            // The layer's callback hides it and opens the reward chest.
            upLvLayer.GetComponent<GameLvUp>().setActionObj(() => {//1秒后自动关闭
                upLvLayer.SetActive(false);
                GameLvUpgrade();
            });
        }
        else {
            CallAnim(0);
        }
    }
    /// <summary>
    /// Opens the reward chest and logs the event through js002.
    /// </summary>
    private void GameLvUpgrade()
    {
        upChest.SetActive(true);
        js002.logEvent("up treasure chest");
    }

    
    /// <summary>
    /// Called when the level-up chest closes. Combat continues on the next level.
    /// </summary>
    public void CloseChestUp() {
        //关闭奖励关闭
        isUpState = false;
        // animType 1 with runGuilv 0 makes CallAnim spawn a normal pair.
        animType = 1;
        runGuilv = 0;
        // LvUpgrade runs before CallAnim so the new pair gets the next level's life.
        LvUpgrade();
        CallAnim(0);

        GoonRun();
        js002.logEvent("UPLV:"+ load.nowLevel);
        musicController.next();
    }
    #endregion
    #region 转盘功能
    /// <summary>
    /// Grants one spin when the stored spin date is empty or earlier than today, resets the video
    /// count, and records the date.
    /// </summary>
    public void RotoBood()
    {
        string data = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture);
        string dataTime = PlayerPrefs.GetString("RotoDataTime");
        string dataTimeLine= PlayerPrefs.GetString("RotoDataTimeLineTime");
        Debug.Log("当前转盘使用没有");
        bool isOpentemp = false;
        // An empty stored date grants a spin on the first run.
        if (dataTime.Equals(string.Empty))
        {
            isOpentemp = true;
        }
        else {

            string[] time1 = data.Split(':');

            int year1 = int.Parse(time1[0]);
            int month1 = int.Parse(time1[1]);
            int day1 = int.Parse(time1[2]);



            string[] time2 = dataTime.Split(':');

            int year2 = int.Parse(time2[0]);
            int month2 = int.Parse(time2[1]);
            int day2 = int.Parse(time2[2]);

           

            if (year1 > year2)
            {
                isOpentemp = true;
            }
            else if (year1 == year2)
            {
                if (month1 > month2)
                {
                    isOpentemp = true;
                }
                else if (month1 == month2)
                {
                    if (day1 > day2)
                    {
                        isOpentemp = true;

                    }
                }
            }
        }
        //允许设置初始化
        if(isOpentemp){
            // Stores today's date so later launches on the same day grant no spin.
            Debug.Log("获取转盘");
            load.saveRotoCount(1);
            PlayerPrefs.SetInt("RotoDataTimeVideo", 0);
            PlayerPrefs.SetString("RotoDataTime", data);
        }

        // Records the current time of day for LineTimeContrast.
        LineTime();
    }
    #region 观看视频



    /// <summary>
    /// Counts watched videos. Views 1 to 3 grant one spin each and the tenth grants ten; views 4 to
    /// 9 and any after 10 grant nothing.
    /// </summary>
    public void SeeVidio() {
        int tempVideo = PlayerPrefs.GetInt("RotoDataTimeVideo")+1;
        PlayerPrefs.SetInt("RotoDataTimeVideo",tempVideo);
        if(tempVideo < 4){
            load.saveRotoCount(1);
        }else if(tempVideo == 10){
            load.saveRotoCount(10);
        }
    }
    #endregion
    #region 记录离线时间
    /// <summary>
    /// Stores the time of day as "HH:mm:ss".
    /// </summary>
    private void LineTime() {
        string data = System.DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        PlayerPrefs.SetString("RotoDataTimeLineTime", data);
    }

    /// <summary>
    /// Grants a spin when the hour differs from the stored one, or when within the same hour the
    /// minutes are more than 10 later. Stored 14:05 with now 14:20 gives 15, which grants; now
    /// 14:12 gives 7, which does not.
    /// </summary>
    private void LineTimeContrast() {
        string data = System.DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        string dataType = PlayerPrefs.GetString("RotoDataTimeLineTime");
        Debug.Log("data" + data);
        Debug.Log("nextTime" + dataType);

        string[] time1 = data.Split(':');

        int hour1 = int.Parse(time1[0]);
        int minute1 = int.Parse(time1[1]);
        int second1 = int.Parse(time1[2]);



        string[] time2 = dataType.Split(':');

        int hour2 = int.Parse(time2[0]);
        int minute2 = int.Parse(time2[1]);
        int second2 = int.Parse(time2[2]);
        Debug.Log("nextn" + hour2);
        Debug.Log("nown" + hour1);

        Debug.Log("nown" + hour1);
        bool isOpentemp = false;
        // Any hour change counts, including a change to an earlier hour.
        if (hour1 != hour2)
        {
            isOpentemp = true;
        }
        else if (minute1 - minute2 > 10)
        {
            isOpentemp = true;
        }


        //允许设置初始化
        if (isOpentemp)
        {
            LineTime();
            load.saveRotoCount(1);
        }
    }
    #endregion
    #endregion
    #region 开启只显示一次的弹出框
    /// <summary>
    /// The child named "GuideLayer" is shown unless the "NewGuild" preference equals 10.
    /// </summary>
    private void GuildShow() {
        transform.Find("GuideLayer").gameObject.SetActive(PlayerPrefs.GetInt("NewGuild") != 10);
    }


    //引导完成回调
    public void GuildFinish() {
        // Shows the sign-in popup that InitData held back while the guide was open, then resumes
        // combat.
        if (IsShowNew)
        {
            showQiandao();//开启弹出框
        }
        GoonRun();
    }
    #endregion

    #region 烛台关闭火背景灭掉
    /// <summary>
    /// Resets the multiplier and effects exactly as a quiet window does in Update.
    /// </summary>
    public void CloseFire() {
        multipleType = 1f;
        multipleTime = 0;
        FlameEffectC.setLv(0);
        PlatformHornC.setlv(0);
        guanzhongC.setLv(0);
    }
    #endregion

    /// <summary>
    /// Splits "12:24" into month 12 and day 24, does the same for the end bound, and then enables
    /// the periodic check.
    /// </summary>
    private void shengDan()
    {
        dateMinList = dateMin.Split(':');
        dateMaxList = dateMax.Split(':');
        shengyueMin = int.Parse(dateMinList[0]);
        shengriMin = int.Parse(dateMinList[1]);
        shengyueMax = int.Parse(dateMaxList[0]);
        shengriMax = int.Parse(dateMaxList[1]);
        Isshowsheng = true;
    }

    /// <summary>
    /// Uses the invariant "yyyy:MM:dd:HH" format so splitting on ':' gives month at index 1, day at
    /// 2 and hour at 3.
    /// </summary>
    private void timeJudge()
    {
        string data = System.DateTime.Now.ToString("yyyy:MM:dd:HH", System.Globalization.CultureInfo.InvariantCulture);
        string[] dataList = data.Split(':');
        int month = int.Parse(dataList[1]);
        int day = int.Parse(dataList[2]);
        int hour = int.Parse(dataList[3]);
        bool IsShow = false;
        // In the start month only days after the start day count, and in the end month only days
        // before the end day. Both hour windows are exclusive, so with 12–15 and 20–23 only hours
        // 13, 14, 21 and 22 count. Month 12, day 25, hour 13 gives 2.
        if (shengyueMin == month)
        {
            if (day > shengriMin)
            {
                if (hour>noonTimeMin&&hour<noonTimeMax)
                {
                    IsShow = true;
                }
                if (hour>afterTimeMin&&hour<afterTimeMax)
                {
                    IsShow = true;
                }
            }
        }
        else if (shengyueMax == month)
        {
            if (day < shengriMax)
            {
                if (hour > noonTimeMin && hour < noonTimeMax)
                {
                    IsShow = true;
                }
                if (hour > afterTimeMin && hour < afterTimeMax)
                {
                    IsShow = true;
                }
            }
        }
        
        // Any month other than the two bound months gives 1.
        if (IsShow)
        {
            christmasAtt = 2;
        }
        else
        {
            christmasAtt = 1;
        }
    }

    /// <summary>
    /// Step along the current deer path; it resets when the flight ends or the deer is clicked.
    /// </summary>
    private int deerStep = 0;
    /// <summary>
    /// Each call adds 0.01 to the curve parameter, so t reaches 1 after 100 calls, about 200 frames
    /// since Update calls this every second frame.
    /// </summary>
    private void moveDeer()
    {
        if (Deertype == 1)
        {
            deerStep++;
            // Bezier.BezierCurve is called with the path's start, end and parameter t.
            Vector3 pos = Bezier.BezierCurve(start1, end1, deerStep*0.01f);
            luYuzhi.transform.localPosition = pos;
            // luBtn lies in a different space, so the point is scaled by 70 on x and 50 on y.
            luBtn.transform.localPosition = new Vector3(pos.x * 70, pos.y * 50, 0);
            // The flight ends once the returned x passes below the path end's x, and it restarts
            // from step 0 next time.
            if(pos.x < -5.58f){
                IsShowLu = false;
                deerStep = 0;
            }
        }
        else if (Deertype == 2)
        {
            deerStep++;
            Vector3 pos = Bezier.BezierCurve(start2, end2, deerStep * 0.01f);
            luYuzhi.transform.localPosition = pos;
            luBtn.transform.localPosition = new Vector3(pos.x * 70, pos.y * 50, 0);
            if (pos.x < -5.91f)
            {
                IsShowLu = false;
                deerStep = 0;
            }
        }
    }

    /// <summary>
    /// Moves both deer objects to fixed positions away from the path and stops the flight; the next
    /// appearance starts from step 0.
    /// </summary>
    private void OnclickDeer()
    {
        luYuzhi.transform.localPosition = new Vector3(100, 3, 0);
        luBtn.transform.localPosition = new Vector3(1000, 90, 0);
        IsShowLu = false;
            deerStep = 0;
    }


    #region 新点小鹿请求
    /// <summary>
    /// Looked up lazily from the child named "Btn" the first time GetItem needs it.
    /// </summary>
    private ClickBtnResult click;

    //点击小鹿
    private void GetItem(int itemId, int num)
    {
        // Fetches the label holder on first use, so the child named "Btn" must exist by then.
        if (click == null)
        {
               click = gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
        }
        Debug.Log("GetItem：propsType=" + itemId + ";propsCount=" + num);
        // Item ids select a stored counter. 101 adds jewels, 103 adds to maxValue, and 104 to 107
        // add item counts shown on click's labels. 108 sets the permanent double damage flag; any
        // other id changes nothing.
        if (itemId.Equals(101))
        {
            load.jewelCount += num;
            load.saveDataInt("jewelCount", load.jewelCount);
            JewelRefresh();
        }
        else if (itemId.Equals(103))
        {
            load.maxValue += num;
            load.saveData("maxValue", (float)load.maxValue);
            if (load.maxValue <= 0)
            {
                maxLabel.text = "0";
            }
            else
            {
                maxLabel.text = ToolTest.HumanReadableFilesize(load.maxValue);
            }
        }
        else if (itemId.Equals(104))
        {
            load.greenCount += num;
            load.saveDataInt("greenCount", load.greenCount);
            click.gunText.text = "x " + load.greenCount.ToString();
        }
        else if (itemId.Equals(105))
        {
            load.gunCount += num;
            load.saveDataInt("gunCount", load.gunCount);
            click.dianText.text = "x " + load.gunCount.ToString();
        }
        else if (itemId.Equals(106))
        {
            load.redCount += num;
            load.saveDataInt("redCount", load.redCount);
            click.redText.text = "x " + load.redCount.ToString();
        }
        else if (itemId.Equals(107))
        {
            load.catDoubleTime += num;
            PlayerPrefs.SetInt("catDoubleTime", load.catDoubleTime);
            click.doubleText.text = "x " + load.catDoubleTime;
        }
        else if (itemId.Equals(108))
        {
            PlayerPrefs.SetInt("perpetualBei", 10);
            PerpetualBeiNum();
        }
    }
    #endregion

    #region 显示连续签到
    private void showQiandao()
    {
        //显示奖励
        bool key = false;
        // "Once a day" is a separate date from the "DataTime" key that InitData checks, so the
        // sign panel shows at most once per calendar day.
        string data1 = PlayerPrefs.GetString("Once a day");
        string data2 = System.DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture);
        // On the first run the date is stored and the panel is shown at once.
        if (data1.Equals(string.Empty))
        {
            key = true;
            PlayerPrefs.SetString("Once a day", data2);
        }
        else {
            string[] time1 = data2.Split(':');

            int year1 = int.Parse(time1[0]);
            int month1 = int.Parse(time1[1]);
            int day1 = int.Parse(time1[2]);



            string[] time2 = data1.Split(':');

            int year2 = int.Parse(time2[0]);
            int month2 = int.Parse(time2[1]);
            int day2 = int.Parse(time2[2]);

            

            if (year1 > year2)
            {
                key = true;
            }
            else if (year1 == year2)
            {
                if (month1 > month2)
                {
                    key = true;
                }
                else if (month1 == month2)
                {
                    if (day1 > day2)
                    {
                        key = true;

                    }
                }
            }
        }
        // The date is saved before the panel opens, so reopening the app later that day does not
        // show it again.
        if (key) {
            PlayerPrefs.SetString("Once a day", data2);
            showSign.SetActive(true);
        }
    }
    #endregion
}
