namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        // Initialize the Google Mobile Ads SDK.
        void Initialize(string appId);

        // Sets the applications volume of Google Mobile Ads SDK.
        void SetApplicationVolume(float volume);

        // Sets the applications muted of Google Mobile Ads SDK.
        void SetApplicationMuted(bool muted);

        // Sets whether pause on background on iOS.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
