// Stand-in for the advert service: no advert is shown; it writes the placement to standard output
// and answers at once.
using System;

public class GlobalAdManager {
	public static readonly GlobalAdManager Instance = new GlobalAdManager();

	/// <summary>Whether an advert is ready; a video counts as watched only while it is.</summary>
	public bool ready = true;

	public bool hasVideo(string placement) { return ready; }
	public bool hasInterstitial() { return ready; }

	public void showInterstitial(string placement, Action onClosed) { showInterstitial(0, placement, onClosed); }

	public void showInterstitial(int delay, string placement, Action onClosed) {
		Console.WriteLine("Advert " + placement);
		onClosed?.Invoke();
	}

	public void showVideoAds(Action onWatched, string placement) {
		Console.WriteLine("Video advert " + placement);
		if (ready) onWatched?.Invoke();
	}
}
