using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	
	

	/// <summary>
	/// Represents a result from a players load request. This object holds the
	/// players struct, or will return null if the player failed to load.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Result
    {
		/// <summary>
		/// The <c>com.google.android.gms.games.stats.PlayerStats</c> struct.
		/// </summary>
		/// <returns>The PlayerStats struct.</returns>
		PlayerStats getPlayerStats();
	}
}
