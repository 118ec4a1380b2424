/// <summary>
/// Stavy hry v LevelInit.status.
/// </summary>
public static class Status {
	public const int GAME = 0;
	/// <summary>
	/// Above 99, so LevelInit.CheckStatus takes it as a loss.
	/// </summary>
	public const int OVER_LOSE_DELAY = 100;
}
