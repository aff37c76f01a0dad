/// <summary>
/// Holds fixed settings: an adjust factor of 1 and a bonus level time of 1800.
/// </summary>
public static class AppConfig {
	public const float ConfigAdjustFactor = 1f;

	public static int GetBonusLevelTime() {
		return 1800;
	}
}
