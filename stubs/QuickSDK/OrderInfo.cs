// Stands in for QuickSDK's order and payment-result data classes (OrderInfo, PayResult). The game
// names them without a namespace, beside its own UserInfo, ErrorMsg and GameRoleInfo.
public class OrderInfo
{
    public string goodsID;
    public string goodsName;
    public string goodsDesc;
    public int count;
    public double amount;
    public string cpOrderID;
    public string extrasParams;
    public string callbackUrl;
}

public class PayResult
{
    public string orderId;
    public string cpOrderId;
    public string extraParam;

    public override string ToString()
    {
        return "orderId: " + orderId + " cpOrderId: " + cpOrderId + " extraParam: " + extraParam;
    }
}
