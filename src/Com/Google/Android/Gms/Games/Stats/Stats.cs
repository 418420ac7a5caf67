/*
 * Declares loadPlayerStats, which takes a GoogleApiClient and a forceReload flag and returns a
 * PendingResult.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	
	
	public interface Stats
    {
		PendingResult<Stats_LoadPlayerStatsResultObject>
				loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
	}
}
