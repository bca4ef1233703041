/*
 * Declares player-statistics contracts: loadPlayerStats returns a PendingResult and can force a
 * reload, and Stats_LoadPlayerStatsResult is a Result carrying PlayerStats with session, purchase,
 * percentile and last-played figures.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {

	public interface PlayerStats {
		float getAverageSessionLength();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
	}

	public interface Stats {
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
	}

	public interface Stats_LoadPlayerStatsResult : Result {
		PlayerStats getPlayerStats();
	}
}
