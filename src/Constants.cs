public class Constants {
	// No menu has chosen a level yet: the first level.
	public static int LevelNumber = 1;
	public static int FuelPad;
	public static bool isLevelComplete;
	public static bool FireLocationHit;
	public static bool Fire;
	public static bool cube1Parked, cube2Parked, cube3Parked, cube4Parked;
}
