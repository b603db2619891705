/*
 * Order dialog for a client or guest: turns the chosen products and counts into order lines, keeps
 * the order sum current, and places the order with the selected pickup point through
 * OrderClientUseCase. A placed order is kept so SaveFile can print it as a PDF ticket; before
 * that, SaveFile does nothing. Counts are edited through NumericChange, which also recalculates
 * the sum and drops lines set to zero.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.UI.Presenters;
using ReactiveUI;
using demo_trade.Models;
using Avalonia.Media;
using demo_trade.Domain;
using System;
using demo_trade.Data.Repository;
namespace demo_trade.ViewModels;

public class OrderShowDialogViewModel : ViewModelBase
{
    private OrderClientUseCase _orderClientUseCase ;
    public OrderShowDialogViewModel(Dictionary<string, (ProductPresenter, int)> orderProducts,OrderClientUseCase orderClientUseCase,User? user = null)
    {
        _orderClientUseCase = orderClientUseCase;
        // The order number shown before anything is placed is read once from the use case.
        _numberOrder = _orderClientUseCase.GetNewOrderNumber();
        
        _pickupPoints =_orderClientUseCase.GetPickupPoints();
        if(user is not null)
        {
            // The full name is surname, name and patronymic; without a user, UserName stays empty.
            UserName = $"{user.Usersurname} {user.Username} {user.Userpatronymic}";
        }
       
        GenerateOrderCommand = ReactiveCommand.Create(() =>
        {
          
            string? client = null;
            // An empty UserName marks a guest order, which is sent with a null client.
            if (!string.IsNullOrEmpty(UserName))
                client= UserName;

            
            demo_trade.Models.Order? order = _orderClientUseCase.GenerateNewOrder(
                PickupPointSelected,
                ProductOrderList.ToList(),
                OrderSumValue,
                client
                );
            if(order!=null)
            {
               // The display moves on to the next number and the placed order is kept for
               // SaveFile; a null result leaves both unchanged.
               NumberOrder = order.Orderid + 1;
                orderComplete = order;
            }
            
        });
        
        foreach ((ProductPresenter, int) product in orderProducts.Values)
        {
            ProductOrderList.Add(new OrderProductPresenter(product.Item1, product.Item2));
        }

        // WhenAnyValue fires once now with the filled list, giving the first sum; edits to items
        // do not fire it, which is why NumericChange recalculates itself.
        this.WhenAnyValue(it=> it.ProductOrderList).Subscribe(it=>CalculateOrderSum());
    }
    private PickupPoint _pickupPointSelected = new ();
    private demo_trade.Models.Order? orderComplete { get; set; } = null;
    public PickupPoint PickupPointSelected { get => _pickupPointSelected; set=>this.RaiseAndSetIfChanged(ref _pickupPointSelected, value); }
    
    private string _userName = string.Empty;
    public string UserName { get => _userName; set=>this.RaiseAndSetIfChanged(ref _userName, value); }
    private int _numberOrder = default;
    public int NumberOrder { get => _numberOrder; set=>this.RaiseAndSetIfChanged(ref _numberOrder,value); }
    private int _selectedPointId = default;
    public int SelectedPointId { get => _selectedPointId; set=>this.RaiseAndSetIfChanged(ref _selectedPointId, value); }
    private List<PickupPoint> _pickupPoints = new();
    public List<PickupPoint> PickupPoints { get => _pickupPoints; set=>this.RaiseAndSetIfChanged(ref _pickupPoints,value); }
    private decimal _orderSumValue = default;
    public decimal OrderSumValue { get => _orderSumValue; set=>this.RaiseAndSetIfChanged(ref _orderSumValue, value); }
    
    public ReactiveCommand<Unit, Unit> GenerateOrderCommand { get; }
    private ObservableCollection<OrderProductPresenter> _productOrderList = new();

    public ObservableCollection<OrderProductPresenter> ProductOrderList
    {
        get => _productOrderList;
        set => this.RaiseAndSetIfChanged(ref _productOrderList, value);
    }

    public void NumericChange(string articleNumber, int value)
    {
        // First throws if no line has this article number.
        ProductOrderList.First(it => it.ArticleNumber == articleNumber).ProductCount = value;
        CalculateOrderSum();
        // The sum is recalculated before removal; a zero-count line adds nothing, so the total is
        // already right.
        if (value == 0)
        {
            ProductOrderList.Remove(ProductOrderList.First(it => it.ArticleNumber == articleNumber));
        }
        
    }

    public void SaveFile(string path)
    {
       
        if (orderComplete == null) return;
        // OrderDate is the day the ticket is saved, not a date stored with the order.
        Ticket ticket = new ()
        {
            ClientName = orderComplete.OrderClient,
            OrderID = orderComplete.Orderid,
            OrderDate = DateOnly.FromDateTime(DateTime.Now),
            OrderDelivery = orderComplete.Orderdeliverydate,
            Products =  orderComplete.ProductList,
            PickupPointName = orderComplete.PickupPointName,
            OrderSumCost = orderComplete.OrderSumCost
        };

        ticket.GeneratePDF(path);
    }

    private void CalculateOrderSum()
    {
        // Each line uses discounted cost times count, or full cost times count when the discount
        // is null. Example: Cost 200 with discount 10 and count 3 gives 180 × 3 = 540. An empty
        // list sums to 0.
        decimal? sum = ProductOrderList.Sum(product => product.CostWithDiscount * product.ProductCount 
        ?? product.ProductCount *product.Cost
        );
        if(sum is not null)
        OrderSumValue = (decimal)sum;

    }
    
}
