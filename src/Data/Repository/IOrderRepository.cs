/*
 * Contract for placing an order together with its product lines, with a nullable result, and for
 * getting the next order's number.
 */
using System.Collections.Generic;
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.Data.Repository;

public interface IOrderRepository
{
    Order? CreateOrder(Order order, List<Orderproduct> orderproducts);

    int GetNumberForNewOrder();
}
