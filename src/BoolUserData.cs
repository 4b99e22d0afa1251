/// <summary>
/// A flag saved in PlayerPrefs under its name, as 1 or 0 through IntUserData.
/// </summary>
public class BoolUserData
{
    private IntUserData data;

    public static BoolUserData RegisterData(string name, bool defaultValue)
    {
        IntUserData.RegisterData(name, defaultValue ? 1 : 0);
        return FindByName(name);
    }

    public static BoolUserData FindByName(string name)
    {
        return new BoolUserData { data = IntUserData.FindByName(name) };
    }

    public bool GetValue()
    {
        return data.GetValue() == 1;
    }

    public void SetValue(bool value)
    {
        data.SetValue(value ? 1 : 0);
    }
}
