/// <summary>
/// The chat controller of the game, which also asks the store for its products.
/// </summary>
public class LMChatController
{
    private static LMChatController _instance;

    public static LMChatController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LMChatController();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The store's product details as JSON, keyed by product id.
    /// </summary>
    public string getSkuDetails()
    {
        return Billing.BillingClient.QuerySkuDetails();
    }
}
