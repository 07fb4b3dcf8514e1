/// <summary>
/// A crown booster that turns one random plain ball into an ExtraBall.
/// </summary>
public class CrownBoostExtraBall : CrownBoost
{
    protected override string boostTag
    {
        get { return "ExtraBall"; }
    }
}
