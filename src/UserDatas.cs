/// <summary>
/// Saved values that do not belong to one level.
/// </summary>
public class UserDatas
{
    public static IntUserData jerrycanCount = IntUserData.RegisterData("jerrycanCount", 0);
    public static BoolUserData hasInfiniteJerrycan = BoolUserData.RegisterData("hasInfiniteJerrycan", false);
}
