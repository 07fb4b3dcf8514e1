/// <summary>
/// The settings of the level being played.
/// </summary>
public class LevelData
{
    public static ModeGame mode;
}

public enum ModeGame
{
    Vertical,
    Animals,
    Cage,
    Chameleon,
    Rounded
}
