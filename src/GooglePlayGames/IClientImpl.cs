using GooglePlayGames.BasicApi;
using System;

namespace GooglePlayGames
{
    // <summary>
    // Internal client implementation interface. Each platform (Android, iOS, etc)
    // has its own implementation class that implements this interface.
    // </summary>
    internal interface IClientImpl
    {
        // <summary>
        // Creates the platform configuration for later use by the platform.
        // </summary>
        // <param name="clientConfig">Client config.</param>
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        // <summary>
        // Creates the token client instance.
        // </summary>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Gets the player stats.
        /// </summary>
        void GetPlayerStats(System.IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Sets the gravity for popups.
        /// </summary>
        /// <param name="gravity">Gravity.</param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
