// Stand-ins for the Google Play services and Google Mobile Ads plugin types that src/ names but
// never calls, and for the SimpleJSON library that MainMenu.cs imports: declarations only.

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public interface PendingResult<R> where R : Result { }

	public class GoogleApiClient { }
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public class AdFailedToLoadEventArgs : System.EventArgs { }

	public class CustomNativeEventArgs : System.EventArgs { }
}

namespace SimpleJSON { }
