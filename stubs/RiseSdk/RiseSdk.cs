// Stand-in for the ad SDK: shows no ads.
public class RiseSdk
{
	static RiseSdk instance;
	public static RiseSdk Instance { get { return instance ?? (instance = new RiseSdk()); } }

	public void Init() { }
	public void ShowAd(string tag) { }
	public void ShowBanner(int position) { }
	public void CloseBanner() { }
	public void OnExit() { UnityEngine.Application.Quit(); }
}

public static class HomeKey
{
	public static bool handAd;
}
