/// <summary>
/// Two static on-off flags, both false by default.
/// </summary>
public class MonetizationManager
{
	public static bool TapJoyActive;
	public static bool inAppActive;
}
