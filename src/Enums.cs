/// <summary>
/// Ad-related enums with fixed numeric values: formats, store platforms, show order, request states
/// and network ids. There are also string keys for ad network lookups.
/// </summary>
public enum AdFormat
{
	INTERSTITIAL = 1,
	VIDEO = 2,
	REWARDED = 3,
	BANNER = 4,
	POPUP = 5,
	OFFERWALL = 6,
	NATIVE = 7
}
public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}
public enum ConsoliAdsShowAdMechanism
{
	RoundRobin = 1,
	Priority = 2
}
public enum RequestState
{
	Idle = 1,
	Requested = 2,
	Completed = 3,
	Failed = 4
}
public enum AdNetworkNameNative
{
	ADMOBNATIVEAD = 27,
	FACEBOOKNATIVE = 44
}
public enum AdNetworkNameBanner
{
	/// <summary>
	/// NONE is -1, apart from the positive network ids.
	/// </summary>
	NONE = -1,
	ADMOBBANNER = 28,
	APPLOVINBANNER = 42,
	FACEBOOKBANNER = 43,
	INMOBIBANNERAD = 49,
	MYTARGETBANNERAD = 53
}
public enum BannerSize
{
	Banner = 1,
	MediumRectangle = 2,
	IABBanner = 3,
	Leaderboard = 4,
	SmartBanner = 5
}
public enum CAAnalytics
{
	FireBaseAnalytics = 1,
	GoogleAnalytics = 2,
	FlurryAnalytics = 3
}
/// <summary>
/// Because these are const, their string values are compiled into every place that uses them.
/// </summary>
public static class RTBConstants
{
	public const string ADNETWORKID_Hash_Key = "adID";
	public const string FAILOVER_HASH_KEY = "failOverAdID";
	public const string RTBKey = "isRtb";
}
