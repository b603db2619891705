/*
 * Provides manager views of all orders and forwards batches of edits to the order repository.
 */
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.Repository;
using demo_trade.Models;

namespace demo_trade.Domain;

public class OrderManagerUseCase
{
    private IOrderManagerRepository _orderRepository;
        
    public OrderManagerUseCase(IOrderManagerRepository orderRepository)
    {
        _orderRepository = orderRepository;
    }

    public void ChangeOrders(List<OrderChanged> orderChangeds)
    {
        _orderRepository.EditRangeOrders(orderChangeds);
    }

    public List<OrderManager> GetOrders()
    {
        // Relies on GetAllOrders having loaded the pickup points and products, because these
        // mappings dereference them.
        return _orderRepository.GetAllOrders().Select(it => new OrderManager()
        {
            OrderClient = it.ClientName,
            Orderdeliverydate = it.Orderdeliverydate,
            Orderid = it.Orderid,
            Orderstatus = it.Orderstatus,
            PickupPointName = it.OrderpickuppointNavigation.PickupPointName,
            ProductList = string.Join("\n",it.Orderproducts.Select(product => $"Article: {product.Productarticlenumber} Count: {product.ProductCount} Stock: {product.ProductarticlenumberNavigation.Productquantityinstock}")),
            OrderSumCost = it.OrderSumCost,
            ProductStock = it.Orderproducts.Select(e => e.ProductarticlenumberNavigation).ToList()
        }).ToList();
    }
}
