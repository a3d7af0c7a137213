/// <summary>
/// Build-wide constant flag, set to false, for choosing an Amazon App Store build.
/// </summary>
public class GameConstants
{
	public const bool CompileForAmazonAppStore = false;
}
