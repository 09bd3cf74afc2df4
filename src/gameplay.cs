/// <summary>
/// The rider chosen before the level: it indexes GameManager.Player and body. 0 when nothing chose one.
/// </summary>
public class gameplay
{
    public static int count;
}
