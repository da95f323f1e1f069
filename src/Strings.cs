// Texts of the weapon demo. weaponDesc follows the order of the Demo scene's weapons.
public class Strings
{
	public static string animNote = "Keys 1-3 change weapon, Esc returns to the menu";

	public static string[] weaponDesc =
	{
		"Pistol: light and quick to aim.",
		"Shotgun: wide spread at short range.",
		"Rifle: long range, one shot at a time."
	};
}
