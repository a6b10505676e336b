/*
 * Holds three public share handlers, one for each social network; each has an empty body.
 */
using UnityEngine;

public class SendMessageSNS : MonoBehaviour {

	public void SendScreenShotFacebook () {
	}

	public void SendScreenShotLine () {
	}

	public void SendScreenShotTwitter () {
	}

}
