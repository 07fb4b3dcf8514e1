/// <summary>
/// A daily reward: its type (Coin, Fireball, Colorball or Life) and amount.
/// </summary>
public class Reward
{
    public string type;
    public int value;

    public Reward(string type, int value)
    {
        this.type = type;
        this.value = value;
    }
}
