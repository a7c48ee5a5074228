// Stand-in for the billing store (UnityEngine.Purchasing): there is no payment service here, so the store
// answers every purchase unpaid (failed). Only a test's own call may set pays.
namespace UnityEngine.Purchasing {
	public interface IStoreListener {
		void OnPurchaseAnswered(string productId, bool paid);
	}

	public static class Store {
		public static bool pays;

		public static void Purchase(string productId, IStoreListener listener) {
			listener.OnPurchaseAnswered(productId, pays);
		}
	}
}
