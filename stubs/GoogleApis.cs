// Stand-ins for the ads SDK and Google Play services types that the vendored interfaces in src/ name.
// Empty: nothing calls those interfaces.
namespace GoogleMobileAds.Api
{
    public class AdSize { }
    public class AdRequest { }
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
