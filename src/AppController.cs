/// <summary>
/// App-wide state. isFinished stops ChainController from ending the run.
/// </summary>
public class AppController
{
    public static bool isFinished = false;
}
