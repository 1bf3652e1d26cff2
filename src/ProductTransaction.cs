/// <summary>
/// What a successful purchase reports: the product id and the quantity the billing service
/// returned.
/// </summary>
public class ProductTransaction
{
    public string productIdentifier;
    public int qty;
}
