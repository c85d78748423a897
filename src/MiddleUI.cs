/*
 * On start, frees unused assets, forces a garbage collection and then shows the loading display at
 * 100.
 */
using UnityEngine;

public class MiddleUI : MonoBehaviour
{
	public LoadingUIController loadingUi;
	void Start()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		loadingUi.displyLoading(100);
	}

}
