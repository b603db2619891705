/*
 * Tests the manager's order screen: status and date edits are recorded per order id, then
 * ConfirmChangeCommand saves them together through SQLOrderManagerRepository. A status set alone
 * and a date set alone are both stored, while status index 0 with a date in the past leaves the
 * order as it was. Sorting by sum and the date converter that disables editing of past deliveries
 * are also checked. Saved values are read back through a fresh TradeContext, and the edits change
 * the shared database.
 */
using System;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.UI.Converters;
using demo_trade.ViewModels;
using Xunit;

namespace demo_trade.Tests;

public class OrderManagerTests
{
    private static OrderManagerViewModel OrderManager() =>
        new(new MainWindowViewModel(), new OrderManagerUseCase(new SQLOrderManagerRepository()));

    /// <summary>
    /// Each read opens its own context, so values saved by the view model's repository are read
    /// from the database.
    /// </summary>
    private static Order StoredOrder(int orderId)
    {
        using var context = new TradeContext();
        return context.Orders.Single(it => it.Orderid == orderId);
    }

    [Fact]
    public void StatusAloneAndDateAloneAreEachSaved()
    {
        var manager = OrderManager();
        var deliveryDate = DateTime.Today.AddDays(10);

        // Status index 1 on order 2 is stored as the status text asserted below, and order 3 gets
        // only a date ten days ahead.
        manager.OrderStatusChanged(2, 1);
        manager.OrderDateChanged(3, new DateTimeOffset(deliveryDate));
        manager.ConfirmChangeCommand.Execute().Subscribe();

        Assert.Equal("Завершен", StoredOrder(2).Orderstatus);
        Assert.Equal(DateOnly.FromDateTime(deliveryDate), StoredOrder(3).Orderdeliverydate);
    }

    [Fact]
    public void PastDateAndNewStatusAreNotSaved()
    {
        // The order is read before the edits so the test can show that nothing changed.
        var before = StoredOrder(1);
        var manager = OrderManager();

        manager.OrderStatusChanged(1, 0);
        // Yesterday's date together with status index 0 on the same order.
        manager.OrderDateChanged(1, DateTimeOffset.Now.AddDays(-1));
        manager.ConfirmChangeCommand.Execute().Subscribe();

        var after = StoredOrder(1);
        Assert.Equal(before.Orderstatus, after.Orderstatus);
        Assert.Equal(before.Orderdeliverydate, after.Orderdeliverydate);
    }

    [Fact]
    public void OrdersSortBySum()
    {
        var manager = OrderManager();

        // Sort number 1 orders by sum descending, and 2 ascending.
        manager.SelectedSortNumber = 1;
        var sums = manager.Orders.Select(it => it.OrderSumCost).ToList();
        Assert.Equal(sums.OrderByDescending(it => it), sums);

        manager.SelectedSortNumber = 2;
        sums = manager.Orders.Select(it => it.OrderSumCost).ToList();
        Assert.Equal(sums.Order(), sums);
    }

    [Fact]
    public void PastDeliveriesCantBeEdited()
    {
        // The converter enables editing for today or later and disables it for earlier dates; the
        // parameter and culture arguments aren't needed, so null! is passed.
        var converter = new ItemEnableConverterByDate();
        var today = DateOnly.FromDateTime(DateTime.Now);

        Assert.Equal(false, converter.Convert(today.AddDays(-1), typeof(bool), null!, null!));
        Assert.Equal(true, converter.Convert(today, typeof(bool), null!, null!));
    }
}
