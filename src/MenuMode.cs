/// <summary>
/// Names the two menu modes, Play and Restart.
/// </summary>
public enum MenuMode
{
    Play,
    Restart
}
