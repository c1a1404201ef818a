// Stand-in for the Google Play Games plug-in (the sign-in service is not rebuilt): declarations only,
// the types that the game's Google Play Games fragments name. No job runs through them.
namespace GooglePlayGames
{
    public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{

    public enum ResponseStatus { }

    public struct PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata { }
}

namespace GooglePlayGames.Native
{
    internal class NativeClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public static class Types { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public enum CommonStatusCodes { }

    public class Status { }

    public class GoogleApiClient { }

    public interface PendingResult<R> where R : Result { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }

    public abstract class Stats_LoadPlayerStatsResultObject : Com.Google.Android.Gms.Common.Api.Result
    {
        public abstract Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
