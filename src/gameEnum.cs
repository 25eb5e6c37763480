/// <summary>
/// PlayerPrefs keys shared by the scenes.
/// </summary>
public class gameEnum
{
	public const string GunNumber1 = "GunNumber1";
	public const string GunNumber2 = "GunNumber2";
	public const string GunNumber3 = "GunNumber3";
	public const string GunNumber4 = "GunNumber4";
	public const string GunNumber5 = "GunNumber5";
	public const string totmoney = "totmoney";
	public const string LevelsUnlocked = "LevelsUnlocked";
}
