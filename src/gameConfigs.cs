/// <summary>
/// Holds the PlayerPrefs key where a no-ads purchase is recorded as "true".
/// </summary>
public class gameConfigs
{
	public static string NoAdsDone = "NoAdsDone";
}
