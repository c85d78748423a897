using UnityEngine;

/// <summary>
/// Hands a coin pack to the store through Platform. The Android side reports a completed
/// purchase by a message to the object "BillManager" (purchaseSuccess); then the pack's coins are
/// added, saved and shown on the bar that asked.
/// </summary>
public class BillManager : MonoBehaviour {

	private static BillManager bill;
	private int pack;
	private CommonClickUI owner;

	public static BillManager instance {
		get {
			if (bill == null) {
				GameObject obj = new GameObject("BillManager");
				DontDestroyOnLoad(obj);
				bill = obj.AddComponent<BillManager>();
			}
			return bill;
		}
	}

	public void callBilling(int pack, CommonClickUI owner) {
		this.pack = pack;
		this.owner = owner;
		Platform.callBilling(pack);
	}

	public void purchaseSuccess(string message) {
		FileData.coinCount += owner.storeUi.coinAdd[pack];
		FileData.saveCoin();
		Platform.purchaseFlurrySend("purchase pack " + pack);
		owner.display();
	}
}
