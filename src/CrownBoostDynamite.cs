/// <summary>
/// A crown booster that turns one random plain ball into a DynamiteBall.
/// </summary>
public class CrownBoostDynamite : CrownBoost
{
    protected override string boostTag
    {
        get { return "DynamiteBall"; }
    }
}
