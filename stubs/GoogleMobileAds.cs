// Stand-ins for the Google Mobile Ads plugin's types that src/GoogleMobileAds/Common/IBannerClient.cs
// names; the plugin can't be had here.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }
}
