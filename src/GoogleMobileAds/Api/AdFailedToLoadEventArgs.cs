using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad failed to load event args.
    /// </summary>
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string Message { get; set; }
    }
}
