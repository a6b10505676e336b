/*
 * Holds one lazily created GoogleAnalyticsForApps built from the inspector fields; reading
 * analytics creates it on first use when autoConnect is true, otherwise it stays null until
 * Connect is called.
 */
using UnityEngine;

public class CGoogleAnalytics : MonoBehaviour
{
    public bool autoConnect = true;
    public string appname;
    public string appversion = "0.0.1";
    public string profileId;

    private GoogleAnalyticsForApps m_ga;

    public GoogleAnalyticsForApps analytics
    {
        get
        {
			if (this.m_ga == null && this.autoConnect)
			{
				this.Connect();
			}
            return this.m_ga;
        }
    }

	void Start()
	{
	}

	void Update()
	{
	}

	public void Connect()
	{
		if (this.m_ga == null)
		{
			this.m_ga = new GoogleAnalyticsForApps(this.profileId, this.appname, this.appversion, this);
		}
	}
}
