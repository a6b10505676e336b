using System.Collections.Generic;
using UnityEngine;

public class Config {
	private ConfigBase config_;

	public static bool isDevelopment{
		get{
			return Debug.isDebugBuild;
		}
	}
	public static string PROTCOL{
		get{
			return isDevelopment ? "http" : "https";
		}
	}
	public static string SECURITY_SALT{
		get{
#if UNITY_ANDROID
			if (isDevelopment) {
				return "YOUR_DEV_SECURITY_SALT";
			}else{
				return "YOUR_PROD_SECURITY_SALT";
			}
#elif UNITY_IOS
			return "YOUR_DEV_SECURITY_SALT";
#else
			return isDevelopment ? "YOUR_DEV_SECURITY_SALT" : "YOUR_PROD_SECURITY_SALT";
#endif
		}
	}
	public static string STORE_URL{
		get{
			string URL = string.Empty;
#if UNITY_ANDROID
			URL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
#elif UNITY_IOS
			URL = "https://itunes.apple.com/us/app/%E3%81%A1%E3%81%8E%E3%82%8A%C3%97%E7%B4%94%E6%84%8F%E3%83%95%E3%82%A1%E3%83%BC%E3%83%A0/idYOUR_APP_ID";
#endif

			return URL;
		}
	}
	public static string LobiRankingID{
		get{
			return isDevelopment ? "junshokurank" : "junshokurank";
		}
	}

	public static string LobiClientID{
		get{
			return isDevelopment
				? "YOUR_LOBI_CLIENT_ID"
				: "YOUR_LOBI_CLIENT_ID";
		}
	}

	private static string OFFICIAL_SITE_DOMAIN{
		get{
				return "www.official-site.example";
		}
	}

	private static string screenShotFileName = "junshoku_screenshot";
	public static string captureImagefilePath {
		get {
			return Application.temporaryCachePath + "/" + screenShotFileName + ".png";
		}
	}

	private Config() {
		if (Debug.isDebugBuild) {
			config_ = new Dev();
		} else {
			config_ = new Prod();
		}
	}

	public static string Get(string dictionaryName, string paramName) {
		return instance.config_.ConfigGet(dictionaryName, paramName);
	}

	public static int GetInt(string dictionaryName, string paramName) {
		return int.Parse(instance.config_.ConfigGet(dictionaryName, paramName));
	}

	private abstract class ConfigBase {
		protected ConfigBase() {
		}

		protected Dictionary<string, Dictionary<string, string>> dict { get; set; }

		// KeyValue のフィールドを返す
		public string ConfigGet(string dictionaryName, string paramName) {
			return dict[dictionaryName][paramName];
		}
	}

	private class Dev : ConfigBase {
		public Dev() {
			dict = new Dictionary<string, Dictionary<string, string>>() {
				{
					"Url", new Dictionary<string, string>() {
						{ "Api", string.Format("{0}://api-dev.example/", PROTCOL)},
						{ "Agreement", string.Format("{0}://api-dev.example/reg/agreement.html", PROTCOL)},
						{ "Policy", string.Format("{0}://api-dev.example/policy.html", PROTCOL)},
						{ "Official", string.Format("http://{0}",OFFICIAL_SITE_DOMAIN)},
						{ "Inquiry", string.Format("http://{0}/support.html",OFFICIAL_SITE_DOMAIN)},
						{ "Serial", string.Format("http://{0}/serial.html",OFFICIAL_SITE_DOMAIN)}
					}
				}
			};
		}
	}

	private class Prod : ConfigBase {
		public Prod() {
			dict = new Dictionary<string, Dictionary<string, string>>() {
				{
					"Url", new Dictionary<string, string>() {
						{ "Api", string.Format("{0}://api.example/", PROTCOL)},
						{ "Agreement", string.Format("{0}://api.example/reg/agreement.html", PROTCOL)},
						{ "Policy", string.Format("{0}://api.example/policy.html", PROTCOL)},
						{ "Official", string.Format("http://{0}",OFFICIAL_SITE_DOMAIN)},
						{ "Inquiry", string.Format("http://{0}/support.html",OFFICIAL_SITE_DOMAIN)},
						{ "Serial", string.Format("http://{0}/serial.html",OFFICIAL_SITE_DOMAIN)}
					}
				}
			};
		}
	}

	private static volatile Config instance__;
	private static object syncRoot__ = new object();

	public static Config instance {
		get {
			if (instance__ != null) {
				return instance__;
			}
			lock (syncRoot__) {
				return instance__ ?? (instance__ = new Config());
			}
		}
	}
}
