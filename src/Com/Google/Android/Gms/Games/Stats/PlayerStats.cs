/*
 * Declares read-only player statistics, a Stats service whose loadPlayerStats takes a client and a
 * flag and returns a pending result, and a load result that hands back the PlayerStats.
 */
using GooglePlayGames;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;
namespace Com.Google.Android.Gms.Games.Stats{
   public interface PlayerStats
   {
      float getAverageSessionLength();
      float getChurnProbability();
      int getDaysSinceLastPlayed();
      int getNumberOfPurchases();
      int getNumberOfSessions();
      float getSessionPercentile();
      float getSpendPercentile();
      float getSpendProbability();
      float getHighSpenderProbability();
      float getTotalSpendNext28Days();
   }
   public interface Stats
   {
      PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
   }
   /// <summary>
   /// Because it extends Result, this load result also carries getStatus alongside the statistics.
   /// </summary>
   public interface Stats_LoadPlayerStatsResult : Result
   {
      PlayerStats getPlayerStats();
   }
}
