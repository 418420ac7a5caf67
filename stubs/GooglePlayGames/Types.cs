// Stand-in for the Google Play Games plug-in's types that src/GooglePlayGames names only in
// declarations; nothing calls them, so they are empty.
namespace GooglePlayGames
{
    internal interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration { }

    public enum CommonStatusCodes { Success }

    public class PlayerStats { }

    public enum Gravity { Top }
}

namespace GooglePlayGames.Native.PInvoke
{
    internal abstract class PlatformConfiguration { }
}
