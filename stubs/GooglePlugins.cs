// Bare stand-ins for the Google plug-in types that the vendored interfaces in src/ name; nothing in
// the game calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class CustomNativeEventArgs : EventArgs { }
    public class AdFailedToLoadEventArgs : EventArgs { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
