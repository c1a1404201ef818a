namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// The leaderboard collection (used when accessing leaderboards).
    /// </summary>
    public enum LeaderboardCollection
    {
#pragma warning disable 1591
        /// <summary>
        /// Numbers match the platform constants named alongside, so they must not be renumbered. No
        /// member is 0, so a default value is unnamed.
        /// </summary>
        Public = 1, // Leaderboard.COLLECTION_PUBLIC
        Social = 2,  // Leaderboard.COLLECTION_SOCIAL
#pragma warning restore 1591
    }

    /// <summary>
    /// The leaderboard time span. This is used when accessing leaderboard scores.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
#pragma warning disable 1591
        /// <summary>
        /// As with the collection, 0 is not a valid time span.
        /// </summary>
        Daily = 1,  // Leaderboard.TIME_SPAN_DAILY
        Weekly = 2,  // Leaderboard.TIME_SPAN_WEEKLY
        AllTime = 3  // Leaderboard.TIME_SPAN_ALL_TIME
#pragma warning restore 1591
    }

    /// <summary>
    /// Where to start a leaderboard read.
    /// </summary>
    public enum LeaderboardStart
    {
#pragma warning disable 1591
        /// <summary>
        /// Starts at 1, so the default 0 names no start point.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
#pragma warning restore 1591
    }

    /// <summary>
    /// Popup placement within the game window.
    /// </summary>
    public enum Gravity
    {
#pragma warning disable 1591
        /// <summary>
        /// These are Android Gravity values and combine bitwise; for example TOP |
        /// CENTER_HORIZONTAL = 49.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
#pragma warning restore 1591
    }

    /// <summary>
    /// Data source to be used during read operations.
    /// </summary>
    public enum DataSource
    {
#pragma warning disable 1591
        // READ_CACHE_OR_NETWORK: return cached data (if any) but go to the network and update the cache
        // if getting newer data.
        ReadCacheOrNetwork = 0,

        // READ_NETWORK_ONLY: do not use cache, fetch from network
        ReadNetworkOnly = 1,
#pragma warning restore 1591
    }

    /// <summary>
    /// Video capture mode.
    /// </summary>
    public enum VideoCaptureMode
    {
#pragma warning disable 1591
        /// <summary>
        /// Because Unknown is -1, a default 0 reads as File, not Unknown.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1
#pragma warning restore 1591
    }

    /// <summary>
    /// Video Capture state.  This is used to indicate
    /// transitions for the video capture overlay and whether
    /// it is currently visible/active.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
#pragma warning disable 1591
        /// <summary>
        /// No member is 0, so an unset state matches none of these.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
#pragma warning restore 1591
    }

    /// <summary>
    /// Video quality level.
    /// </summary>
    public enum VideoQualityLevel
    {
#pragma warning disable 1591
        /// <summary>
        /// A default 0 reads as SD, not Unknown.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3
#pragma warning restore 1591
    }
}
