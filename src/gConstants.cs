using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fields are mutable statics, not constants, so any code can reassign them at runtime.
/// </summary>
public static class  gConstants {

	/// <summary>
	/// The trailing slash lets a file name like verFileName follow directly.
	/// </summary>
	public static string urlVersion = "https://version-storage.example/version/";
	public static  string curVersion = "1.03";
	public static  int curversionID = 75; 	// Текущая версия проги
	public static  string verFileName = "android.txt"; 
	/// <summary>
	/// Ends with "?" so query parameters can follow directly; the promo URL does the same.
	/// </summary>
	public static   string urlTimeServer = "http://time-server.example/api/ntp.php?"; 
	public static   string soltTimeServer = "TIME_SERVER_SALT_PLACEHOLDER";
	public static   string urlPromoServer = "http://promo-server.example/common/promo/v01.php?";
	public static   string ProjectName = "FXWD";


	public static   string soltPromoServer = "PROMO_SERVER_SALT_PLACEHOLDER";
	public static   string FlurryAPIKey = "FLURRY_API_KEY_PLACEHOLDER";
	public static   string AppURL = "market://details?id=com.example.wordgame";
	/// <summary>
	/// Renaming this key leaves values saved under the old prefs key unreachable.
	/// </summary>
	public static   string UserKey = "unicUserId";			/// as key for prefs and for server

	public static  string UnityAnalyticsKey = "UNITY_ANALYTICS_KEY_PLACEHOLDER";

	public static int clicksToComboPanel = 1000;

	public static int TimeBetweenAds = 300; // Интервал между рекламами

	// Ключи покупок в магазине. Добавить строку в словарь и айдишник в BuysEnum при новой покупке

	public static Dictionary<BuysEnum, string> BuyList = new Dictionary<BuysEnum, string>() {
		{ BuysEnum.buy_no_ads, "com.example.wordgame.no_ads"},
	};
	// Цены на покупку крипты в магазине
	public static List<int> CrysBuyCount = new List<int>()
	{
		250, 600, 1300, 3250, 7000
	};

	// Цены на покупку людей в магазине (пчелы, блейс)
	public static List<int> BleesBuyCount = new List<int>()
	{
		10, 30, 75, 220, 550
	};

	// Айдишник UnityAds
	public static string UnityAdsGameId = "UNITY_ADS_GAME_ID_PLACEHOLDER";

}
