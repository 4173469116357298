/// <summary>
/// Gameplay state. GameOver is set by ChainController when the run ends.
/// </summary>
public class GamePlayController
{
    public static bool GameOver = false;
}
