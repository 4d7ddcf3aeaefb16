// Stand-in for the ad SDK's types that the game names: plain, with no ad network behind them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { }

    public class AdRequest { }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace GoogleMobileAds.Api.Mediation.Vungle
{
    public abstract class VungleMediationExtras
    {
        public abstract string AndroidMediationExtraBuilderClassName { get; }
    }
}
