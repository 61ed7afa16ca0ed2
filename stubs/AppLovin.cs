// Stand-in for the AppLovin ad SDK, not the SDK itself: no ad is fetched or shown. A preload makes one
// ready; showing it tells the listener object that it was displayed and then closed, as if the player
// closed it, by SendMessage("onAppLovinEventReceived", event).
using UnityEngine;

public static class AppLovin {
	static string listener;
	static bool ready;

	public static void InitializeSdk() { }

	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

	public static void PreloadInterstitial() {
		ready = true;
		Tell("LOADEDINTER");
	}

	public static bool HasPreloadedInterstitial() { return ready; }

	public static void ShowInterstitial() {
		if (!ready) return;
		ready = false;
		Tell("DISPLAYEDINTER");
		Tell("HIDDENINTER");
	}

	static void Tell(string ev) {
		Debug.Log("AppLovin: " + ev);
		GameObject target = listener == null ? null : GameObject.Find(listener);
		if (target) target.SendMessage("onAppLovinEventReceived", ev);
	}
}
