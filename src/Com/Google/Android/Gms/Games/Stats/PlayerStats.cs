namespace Com.Google.Android.Gms.Games.Stats
{

    using Com.Google.Android.Gms.Games.Stats;

    /// <summary>
    /// Probabilities and percentiles are fractions from 0 to 1; 0.5 is the median. Counts are ints
    /// and day and minute values are plain numbers. Spend is in micro-units: 2,500,000 is 2.5 units
    /// of currency.
    /// </summary>
    public interface PlayerStats
    {
        /// <summary>
        /// projects the churn probability for this player; that is, the probability that
        /// a player will not play again for at least the next 28 days
        /// </summary>
        /// <returns>the churn probability</returns>
        float getChurnProbability();

        /// <summary>
        /// projects the high spender probability for this player; that is, the probability
        /// that a player will spend beyond the 95th percentile over the next 28 days
        /// </summary>
        /// <returns>the high spender probability</returns>
        float getHighSpenderProbability();

        /// <summary>
        /// returns the average session length for this player in minutes
        /// </summary>
        /// <returns>the average session length</returns>
        float getAverageSessionLength();

        /// <summary>
        /// returns the total number of times this player has performed in-app purchases
        /// </summary>
        /// <returns>the number of purchases</returns>
        int getNumberOfPurchases();

        /// <summary>
        /// returns the total number of play sessions by this player
        /// </summary>
        /// <returns>the number of sessions</returns>
        int getNumberOfSessions();

        /// <summary>
        /// returns how this player's session frequency compares to that of all other players;
        /// for example, a session percentile of 0.5 means this player is in the median session
        /// frequency
        /// </summary>
        /// <returns>the session percentile</returns>
        float getSessionPercentile();

        /// <summary>
        /// returns how many days it has been since this player last played
        /// </summary>
        /// <returns>the days since last played</returns>
        int getDaysSinceLastPlayed();

        /// <summary>
        /// returns how much the player has spent relative to all other players over the last
        /// 28 days
        /// </summary>
        /// <returns>the spend percentile</returns>
        float getSpendPercentile();

        /// <summary>
        /// projects the spend probability for this player; that is, the probability that a
        /// player will spend any amount of money over the next 28 days
        /// </summary>
        /// <returns>the spend probability</returns>
        float getSpendProbability();

        /// <summary>
        /// returns the projected amount this player will spend in the next 28 days, in
        /// micro-units (10^6 micro-units is one unit of currency)
        /// </summary>
        /// <returns>the amount spent</returns>
        float getTotalSpendNext28Days();
    }
}
