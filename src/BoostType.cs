/// <summary>
/// Boosters whose counts are kept in PlayerPrefs under these names.
/// </summary>
public enum BoostType
{
    FireBallBoost,
    ColorBallBoost
}
