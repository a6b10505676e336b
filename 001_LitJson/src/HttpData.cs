/*
 * Plain serializable models for server responses: a shop payment status with its product id, and
 * user info with an apology item.
 */
using System;

[Serializable]
public class ResponseShopPaymentData
{
    public string status;
    public string product_id;
}

[Serializable]
public class ResponseUserInfoData
{
    public string id;
    public string user_id;

    public int apology_item_type;

    public ApologyItem apology_item;

    public int failed;
}

[Serializable]
public class ApologyItem
{
    public int type;
    public string message;
    public string amount;
}
