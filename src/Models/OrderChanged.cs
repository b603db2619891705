/*
 * One order's pending manager edit; a status or date left null was not edited.
 */
using System;

namespace demo_trade.Models;

public class OrderChanged
{
    public int OrderId { get; set; }
    public string? OrderStatus { get; set; } = null;
    public DateOnly? OrderDeliveryDate { get; set; }=null;
}
