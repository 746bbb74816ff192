/*
 * Runs a settings panel. When it first starts, it calls StopRun on the TouchTest found on the
 * object named Canvas, reads the saved sound and music flags, and wires three buttons. The sound
 * and music buttons flip their flag, pass the new on/off value to the matching CloseYinYue, save
 * it and redraw the icons. The close button hides obj and calls GoonRun.
 */
using UnityEngine.UI;
using UnityEngine;

public class SettingLayer : MonoBehaviour
{
    public Sprite[] ImageList;
    public Button roleId;
    public Button roleName;
    public Button sound;
    public Button music;
    public Button close;
    public GameObject obj;
    private TouchTest touch;
    public musiccon musicC;
    public TouchTest soundC;
    int yinyue1;
    int yinxiao1;
    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        touch.StopRun();
        yinxiao1 = getState(1);
        yinyue1 = getState(2);
        sound.onClick.AddListener(delegate ()
        {
            // A flag of 5 becomes 1 and passes false. Anything else becomes 5 and passes true,
            // including the 0 that PlayerPrefs.GetInt returns for a key that was never saved.
            if (yinxiao1 == 5)
            {
                yinxiao1 = 1;
                soundC.CloseYinYue(false);
            }
            else
            {
                yinxiao1 = 5;
                soundC.CloseYinYue(true);
            }
            SaveState(1, yinxiao1);
            DataSuaXin();
        });

        music.onClick.AddListener(delegate ()
        {
            if (yinyue1 == 5)
            {
                yinyue1 = 1;
                musicC.CloseYinYue(false);
            }
            else
            {
                yinyue1 = 5;
                musicC.CloseYinYue(true);
            }
            SaveState(2, yinyue1);
            DataSuaXin();
        });

        close.onClick.AddListener(delegate ()
        {
            obj.SetActive(false);
            touch.GoonRun();
        });
        DataSuaXin();

    }

    /// <summary>
    /// Type 1 reads the sound key and type 2 the music key; any other type returns 1.
    /// </summary>
    int getState(int type)
    {
        if (type == 1)
        {
            return PlayerPrefs.GetInt("yinxiao");
        }
        if (type == 2)
        {
            return PlayerPrefs.GetInt("yinyue");

        }
        return 1;
    }
    void SaveState(int type, int value)
    {
        if (type == 1)
        {
            PlayerPrefs.SetInt("yinxiao", value);
        }
        else if (type == 2)
        {
            PlayerPrefs.SetInt("yinyue", value);
        }
    }
    void DataSuaXin()
    {
        // ImageList needs at least four sprites. Indices 0 and 1 are the sound icons for flag 5
        // and for any other value, and indices 2 and 3 are the matching music icons.
        if (yinxiao1 == 5)
        {
            sound.GetComponent<Image>().sprite = ImageList[0];
        }
        else
        {
            sound.GetComponent<Image>().sprite = ImageList[1];
        }
        if (yinyue1 == 5)
        {
            music.GetComponent<Image>().sprite = ImageList[2];
        }
        else
        {
            music.GetComponent<Image>().sprite = ImageList[3];
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
