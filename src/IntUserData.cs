using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A number saved in PlayerPrefs under its name.
/// </summary>
public class IntUserData
{
    private static Dictionary<string, IntUserData> datas = new Dictionary<string, IntUserData>();

    private string name;
    private int defaultValue;

    public static IntUserData RegisterData(string name, int defaultValue)
    {
        if(!datas.ContainsKey(name))
        {
            datas[name] = new IntUserData { name = name, defaultValue = defaultValue };
        }
        return datas[name];
    }

    public static IntUserData FindByName(string name)
    {
        return datas[name];
    }

    public int GetValue()
    {
        return PlayerPrefs.GetInt(name, defaultValue);
    }

    public void SetValue(int value)
    {
        PlayerPrefs.SetInt(name, value);
    }
}
