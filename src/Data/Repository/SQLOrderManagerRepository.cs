/*
 * Reads all orders with their product lines, products and pickup points. It applies batches of
 * status and date changes in one transaction, using a context the repository creates and disposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Models;
using Microsoft.EntityFrameworkCore;
using Order = demo_trade.Data.RemoteData.Entity.Order;

namespace demo_trade.Data.Repository;

public class SQLOrderManagerRepository : IOrderManagerRepository
{
    private TradeContext _tradeContext;

    public void Dispose()
    {
        _tradeContext.Dispose();
        GC.SuppressFinalize(this);
    }

    public SQLOrderManagerRepository()
    {
        _tradeContext = new TradeContext();
    }

    public bool EditRangeOrders(List<OrderChanged> orders)
    {
        using (var transaction = _tradeContext.Database.BeginTransaction())
        {
            try
            {
                // Each change is saved inside the loop, but nothing persists unless every change
                // succeeds, because Commit runs only after the loop ends.
                foreach(var orderChanged in orders)
                {
                    var order = _tradeContext.Orders.Find(orderChanged.OrderId);
                    // A null field in an OrderChanged means leave it unchanged, and only values
                    // that differ are written.
                    if (orderChanged.OrderStatus != null && order.Orderstatus != orderChanged.OrderStatus) order.Orderstatus = orderChanged.OrderStatus;
                    if (orderChanged.OrderDeliveryDate != null && order.Orderdeliverydate != orderChanged.OrderDeliveryDate)
                        order.Orderdeliverydate = (DateOnly)orderChanged.OrderDeliveryDate;
                    
                    _tradeContext.SaveChanges();
                }
                transaction.Commit();
                return true;
            }
            catch (Exception)
            {
                // Any exception returns false. The transaction was never committed, so disposing
                // it rolls back the saves made so far.
                return false;
            }
        }
    }

    public List<Order> GetAllOrders()
    {
        // Eager-loads the navigations that OrderManagerUseCase reads, so they are populated when
        // the orders are mapped.
        return _tradeContext.Orders.Include(it => it.Orderproducts).ThenInclude(it => it.ProductarticlenumberNavigation).Include(it => it.OrderpickuppointNavigation).ToList();
    }
}
