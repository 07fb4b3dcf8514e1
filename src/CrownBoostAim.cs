/// <summary>
/// A crown booster that turns one random plain ball into an AimBall.
/// </summary>
public class CrownBoostAim : CrownBoost
{
    protected override string boostTag
    {
        get { return "AimBall"; }
    }
}
