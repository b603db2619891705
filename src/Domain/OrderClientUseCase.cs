/*
 * Builds a new order from the chosen pickup point, cart lines and total, stores it through the
 * order repository, and returns a model for display. It also passes through the pickup point list
 * and the next order number from the repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using demo_trade.Data.Repository;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Models;
using demo_trade.UI.Presenters;

namespace demo_trade.Domain;

public class OrderClientUseCase
{
    private IOrderRepository _orderRepository;
    private IPickupRepository _pickupRepository;

    public OrderClientUseCase(IOrderRepository orderRepository, IPickupRepository pickupRepository)
    {
        _orderRepository = orderRepository;
        _pickupRepository = pickupRepository;
    }

    public List<PickupPoint> GetPickupPoints() => _pickupRepository.GetAllPickupPoints();
    public int GetNewOrderNumber() => _orderRepository.GetNumberForNewOrder();

    public Models.Order? GenerateNewOrder(PickupPoint orderPickupPoint, List<OrderProductPresenter> products, decimal orderSumCost, string? clientName = null)
    {
        // Delivery takes 3 days when every line has more than 3 in stock and 6 days otherwise. A
        // line with stock 3 gives 6 days, and an empty cart gives 3.
        var deliveryDays = CheckProductsQuantity(products) ? 3 : 6;
        Data.RemoteData.Entity.Order newOrder = new Data.RemoteData.Entity.Order()
        {
            Orderdeliverydate = DateOnly.FromDateTime(DateTime.Now.AddDays(deliveryDays)),
            Orderpickuppoint = orderPickupPoint.PickupPointId,
            Orderstatus = "Новый",
            ClientName = clientName,
            OrderSumCost = orderSumCost
        };

        // Only the article number and count are copied here, and CreateOrder sets each line's
        // order id after saving the order.
        var orderModelProducts = products.Select(it => new Orderproduct()
            {Productarticlenumber = it.ArticleNumber, ProductCount = it.ProductCount}).ToList();
        
        var response = _orderRepository.CreateOrder(newOrder, orderModelProducts);
        // A null response means the repository's transaction failed and nothing was stored.
        if (response != null)
        {
            // ProductList reuses the caller's presenter list rather than reloading it from the
            // database.
            return new Models.Order()
            {
                Orderid = response.Orderid,
                Orderdeliverydate = response.Orderdeliverydate,
                PickupPointName = orderPickupPoint.PickupPointName,
                Orderstatus = response.Orderstatus,
                ProductList = products,
                OrderClient = clientName,
                OrderSumCost = orderSumCost
            };
        }
        else
        {
            return null;
        }
    }

    private bool CheckProductsQuantity(List<OrderProductPresenter> orderProducts)
    {
        foreach (var orderProduct in orderProducts)
        {
            if (orderProduct.QuantityInStock <= 3) return false; 
        }
            
        return true;
    }
}
