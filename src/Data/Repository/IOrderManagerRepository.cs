/*
 * Contract for the order manager: read every order and save a batch of edited orders, with success
 * reported as a bool.
 */
using System.Collections.Generic;
using demo_trade.Models;
using Order = demo_trade.Data.RemoteData.Entity.Order;

namespace demo_trade.Data.Repository;

public interface IOrderManagerRepository
{
    bool EditRangeOrders(List<OrderChanged> orders);

    List<Order> GetAllOrders();
}
