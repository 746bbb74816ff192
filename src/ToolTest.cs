/*
 * Formats a number with up to two decimals and a thousands suffix, from none up to P.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ToolTest : MonoBehaviour
{

    public ToolTest()
    {
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    //保留两位小数
    public static string HumanReadableFilesize(double size)
    {
        //将集合转为数组,以便于单位下标查找。
        List<String> list = new List<string>();
        list.Add(string.Empty);
        list.Add("K");
        list.Add("M");
        list.Add("G");
        list.Add("T");
        list.Add("P");
        string[] units = list.ToArray();
        double unitSize = 1000f;

        //默认单位下标
        int index = 0;
        // The loop divides by 1000 until the value is below 1000 or the P suffix is reached. For
        // example, 1234567 becomes 1.234567 at index 2, giving "1.23M"; negative values get no
        // suffix.
        while (size >= unitSize && index < units.Length - 1)
        {
            size /= unitSize;
            index++;
        }
        return String.Concat(Math.Round(size, 2), units[index]);

    }

}
