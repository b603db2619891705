/*
 * Manager order list: loads all orders once, shows them in query order or sorted by sum, and
 * collects edits of delivery date and status until the confirm command sends them in one batch.
 * The view reports edits through OrderDateChanged and OrderStatusChanged; both write into one
 * dictionary keyed by order id, so a date and a status edit of the same order merge into a single
 * OrderChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.Models;
using ReactiveUI;
using System.Linq;
using System;
using System.Reactive;
using Avalonia.VisualTree;
using demo_trade.UI.Presenters;
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.ViewModels;

public class OrderManagerViewModel: ViewModelBase, IRoutableViewModel
{
    private OrderManagerUseCase _orderManagerUseCase;

    public OrderManagerViewModel(IScreen screen,OrderManagerUseCase orderManagerUseCase)
    {
        _orderManagerUseCase = orderManagerUseCase;
        _dataSource = _orderManagerUseCase.GetOrders();

        // WhenAnyValue emits the current value on subscribe, so this also fills Orders for the
        // first time.
        this.WhenAnyValue(sort=>sort.SelectedSortNumber)
            .Subscribe(_=>DisplayList());

        ConfirmChangeCommand = ReactiveCommand.Create(() =>
        {
            // Nothing is sent when no order was edited.
            if (_changedOrders.Values.Count == 0) return;
            _orderManagerUseCase.ChangeOrders(_changedOrders.Values.ToList());
        });
        HostScreen = screen;
    }

    private void DisplayList()
    {
        // The original query order is kept in _dataSource, so sort value 0 or any value other than
        // 1 or 2 shows rows in that order.
        List<OrderManager>? sortedList = _dataSource;
        if (SelectedSortNumber == 1)
        {
            // The default nullable comparer puts null sums last here and first in the ascending
            // branch.
            sortedList = sortedList.OrderByDescending(it => it.OrderSumCost).ToList();
        }
        else if (SelectedSortNumber == 2)
            sortedList = sortedList.OrderBy(it => it.OrderSumCost).ToList();

        // Clearing and refilling keeps the same ObservableCollection instance the view is bound
        // to.
        _orders.Clear();
        foreach (var order in sortedList)
        {
            _orders.Add(order);
        }
    }
    public ObservableCollection<OrderManager> Orders { get => _orders; set => this.RaiseAndSetIfChanged(ref _orders, value); }

    private ObservableCollection<OrderManager> _orders = new();

    private Dictionary<int,OrderChanged> _changedOrders = new();
    private List<OrderManager> _dataSource = new();

    private int _selectedSortNumber = 0;
    public int SelectedSortNumber { get => _selectedSortNumber; set=>this.RaiseAndSetIfChanged(ref _selectedSortNumber, value); }
    public IScreen HostScreen { get; }
    public ReactiveCommand<Unit, Unit> ConfirmChangeCommand { get; }
    public string UrlPathSegment { get; } = Guid.NewGuid().ToString();
    
    public void OrderDateChanged(int id, DateTimeOffset dateDelivery)
    {
        // Dates not later than now are ignored, so a date at midnight today is rejected and
        // tomorrow is accepted.
        if (dateDelivery.DateTime <= DateTime.Now) return;
        if (_changedOrders.ContainsKey(id))
        {
            _changedOrders[id].OrderDeliveryDate = DateOnly.FromDateTime(dateDelivery.DateTime);
        }
        else
            _changedOrders.Add(id, new OrderChanged { OrderDeliveryDate = DateOnly.FromDateTime(dateDelivery.DateTime), OrderId = id });
    }
    
    public void OrderStatusChanged(int id, int status)
    {
       
        // Only index 1, the completed status in ItemComboboxConverter, is recorded; choosing index
        // 0 leaves any earlier entry as it is.
        if (status != 1) return;
        
        if (_changedOrders.ContainsKey(id))
        {
            _changedOrders[id].OrderStatus = "Завершен";
        }
        else
            _changedOrders.Add(id, new OrderChanged{OrderStatus = "Завершен", OrderId = id});
    }
}
