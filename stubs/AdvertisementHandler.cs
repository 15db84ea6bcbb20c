// Stand-in for the ad plugin: it only switches a flag that the host shows.
public static class AdvertisementHandler {

	public static bool adsEnabled;

	public static void EnableAds () {
		adsEnabled = true;
	}

	public static void DisableAds () {
		adsEnabled = false;
	}
}
