/*
 * Stores a new order and its product lines in one database transaction, using a context the
 * repository creates and disposes. It also derives the next order number from the current maximum
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.UI.Presenters;

namespace demo_trade.Data.Repository;

public class SQLOrderClientRepository : IOrderRepository
{
    private TradeContext _tradeContext;

    public SQLOrderClientRepository()
    {
        _tradeContext = new TradeContext();
    }

    public Order? CreateOrder(Order order, List<Orderproduct> orderproducts)
    {
        using (var transaction = _tradeContext.Database.BeginTransaction())
        {
            try
            {
                _tradeContext.Add(order);
                // The order is saved before its lines so that order.Orderid holds its stored value
                // when each line copies it below.
                _tradeContext.SaveChanges();
                foreach (var orderproduct in orderproducts)
                {
                    _tradeContext.Add(new Orderproduct()
                    {
                        Orderid = order.Orderid, Productarticlenumber = orderproduct.Productarticlenumber,
                        ProductCount = orderproduct.ProductCount
                    });
                }

                _tradeContext.SaveChanges();
                transaction.Commit();
            }
            catch (Exception)
            {
                // Clears tracked entities so a later SaveChanges cannot store the failed order.
                // The transaction rolls back when it is disposed without a commit.
                _tradeContext.ChangeTracker.Clear();
                return null;
            }
            return order;
        }
    }

    public void Dispose()
    {
        _tradeContext.Dispose();
        GC.SuppressFinalize(this);
    }

    public int GetNumberForNewOrder()
    {
        // Casting to int? makes Max return null on an empty table, so the first number is 1. With
        // ids 1 to 7 it returns 8.
        return (_tradeContext.Orders.Max(it => (int?)it.Orderid) ?? 0) + 1;
    }
}
