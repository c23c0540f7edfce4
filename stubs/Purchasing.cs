// Stand-in for Unity IAP (UnityEngine.Purchasing): a codeless purchase button. The store answers
// unpaid: every purchase fails, unless a test's own call sets storePays.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	/// <summary>
	/// Sits beside a Button and turns its clicks into purchases of productId.
	/// </summary>
	public class IAPButton : MonoBehaviour
	{
		/// <summary>
		/// Only a test sets this; no start, setting or command does.
		/// </summary>
		public static bool storePays;

		public string productId;

		public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();

		public UnityEvent<Product> onPurchaseFailed = new UnityEvent<Product>();

		private void Awake()
		{
			GetComponent<Button>().onClick.AddListener(Purchase);
		}

		private void Purchase()
		{
			Product product = new Product { definition = new ProductDefinition { id = productId } };
			if (storePays)
			{
				Debug.Log("[store] purchase complete: " + productId);
				onPurchaseComplete.Invoke(product);
			}
			else
			{
				Debug.Log("[store] purchase failed: " + productId + " was not paid");
				onPurchaseFailed.Invoke(product);
			}
		}
	}
}
