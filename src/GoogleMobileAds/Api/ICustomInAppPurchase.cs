/*
 * Exposes a purchase's product id and lets the caller record how it resolved.
 */
namespace GoogleMobileAds.Api {
	public interface ICustomInAppPurchase {
		string ProductId { get; }

		void RecordResolution (PurchaseResolutionType resolution);
	}
}
