/*
 * One row in the manager's order list: status, delivery date, pickup point, an optional sum used
 * for sorting, the products as text and the stocked product entities.
 */
using demo_trade.Data.RemoteData.Entity;
using System;
using System.Collections.Generic;

namespace demo_trade.Models;

public class OrderManager
{
    public int Orderid { get; set; }
    public string? OrderClient { get; set; } = null;
    public string Orderstatus { get; set; }
    public DateOnly Orderdeliverydate { get; set; }
    public string PickupPointName { get; set; }
    public decimal? OrderSumCost { get; set; }
    public string ProductList { get; set; }
    public List<demo_trade.Data.RemoteData.Entity.Product> ProductStock { get; set; }
}
