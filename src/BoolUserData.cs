using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A flag saved in PlayerPrefs under its name.
/// </summary>
public class BoolUserData
{
    private static Dictionary<string, BoolUserData> datas = new Dictionary<string, BoolUserData>();

    private string name;
    private bool defaultValue;

    public static BoolUserData RegisterData(string name, bool defaultValue)
    {
        if(!datas.ContainsKey(name))
        {
            datas[name] = new BoolUserData { name = name, defaultValue = defaultValue };
        }
        return datas[name];
    }

    public static BoolUserData FindByName(string name)
    {
        return datas[name];
    }

    public bool GetValue()
    {
        return PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1;
    }

    public void SetValue(bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
