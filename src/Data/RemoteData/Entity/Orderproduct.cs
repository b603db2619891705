/*
 * Join entity for one product line of an order, holding the order key, the product article number
 * and the ordered count.
 */
namespace demo_trade.Data.RemoteData.Entity;

public partial class Orderproduct
{
    public int Orderid { get; set; }

    public string? Productarticlenumber { get; set; } = null!;

    public int? ProductCount { get; set; }

    public virtual Order Order { get; set; } = null!;

    public virtual Product ProductarticlenumberNavigation { get; set; } = null!;
}
