/// <summary>
/// Scene names used both to register the builders and to load levels.
/// </summary>
public class Scenes
{
	public const string MENU = "menu";
	public const string LEVEL = "level";
}
