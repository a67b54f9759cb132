	/// <summary>
	/// Purchase success and failure callbacks keyed by SKU, plus product and platform enums.
	/// </summary>
	public interface IGSSInAppPurchases
	{
		void PurchaseSuccessful(string sku);
		void PurchaseFailed(string sku);
	}

	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum Platform  {
		Google = 41,Apple = 42,Amazon = 43
	}
