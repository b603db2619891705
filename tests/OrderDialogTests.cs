/*
 * Places orders through OrderShowDialogViewModel, built from the real catalogue and repositories,
 * then reads them back with a fresh TradeContext. After a successful order the dialog's
 * NumberOrder moves on, so the stored order is found as NumberOrder minus 1. The tests check the
 * sum, the client name (null for a guest), the pickup point, the product lines and the delivery
 * date: three days ahead for one basket and six for the other. A refused order leaves the number
 * unchanged, writes no ticket and can be placed again once a pickup point is chosen. These tests
 * write to the shared database.
 */
using System;
using System.IO;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.ViewModels;
using iTextSharp.text.pdf;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace demo_trade.Tests;

public class OrderDialogTests
{
    /// <summary>
    /// The basket maps each article to its catalogue card and count; First throws if an article
    /// isn't in the catalogue.
    /// </summary>
    private static OrderShowDialogViewModel OrderDialog(User? user, params (string Article, int Count)[] basket)
    {
        var products = new GuestProductUseCase(new SQLProductRepository()).GetProducts();
        var productOrder = basket.ToDictionary(it => it.Article,
            it => (products.First(product => product.ArticleNumber == it.Article), it.Count));
        var orderUseCase = new OrderClientUseCase(new SQLOrderClientRepository(), new SQLPickupRepository());
        return new OrderShowDialogViewModel(productOrder, orderUseCase, user);
    }

    /// <summary>
    /// A new context reads what was committed, and Include loads the order's product lines with it.
    /// </summary>
    private static Order PlacedOrder(int orderId)
    {
        using var context = new TradeContext();
        return context.Orders.Include(it => it.Orderproducts).Single(it => it.Orderid == orderId);
    }

    [Fact]
    public void ClientPlacesOrderAndSavesItsTicket()
    {
        var client = new User { Usersurname = "Петров", Username = "Пётр", Userpatronymic = "Петрович" };
        var dialog = OrderDialog(client, ("A112T4", 2), ("D572U8", 1), ("J384T6", 1));
        // A112T4 drops from 2 to 1 and J384T6 is set to 0, so the sum is 4990 + 405 = 5395 and
        // J384T6 is missing from the stored lines.
        dialog.NumericChange("A112T4", 1);
        dialog.NumericChange("J384T6", 0);
        Assert.Equal(4990m + 405m, dialog.OrderSumValue);
        dialog.PickupPointSelected = dialog.PickupPoints[1];

        dialog.GenerateOrderCommand.Execute().Subscribe();

        // NumberOrder has already moved past the order just placed.
        var order = PlacedOrder(dialog.NumberOrder - 1);
        Assert.Equal(4990m + 405m, order.OrderSumCost);
        // The client name joins surname, name and patronymic with single spaces.
        Assert.Equal("Петров Пётр Петрович", order.ClientName);
        Assert.Equal(dialog.PickupPoints[1].PickupPointId, order.Orderpickuppoint);
        Assert.Equal(DateOnly.FromDateTime(DateTime.Now.AddDays(3)), order.Orderdeliverydate);
        Assert.Equal([("A112T4", 1), ("D572U8", 1)],
            order.Orderproducts.Select(it => (it.Productarticlenumber, it.ProductCount ?? 0)).Order());

        // The ticket's Windows font path is a plain file name in the working folder here.
        File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", @"C:\Windows\Fonts\arial.ttf", true);
        // The ticket is named by order id in the temp folder; opening it with PdfReader shows that
        // a readable one-page PDF was written.
        var path = Path.Combine(Path.GetTempPath(), $"ticket-{order.Orderid}.pdf");
        dialog.SaveFile(path);
        using var ticket = new PdfReader(path);
        Assert.Equal(1, ticket.NumberOfPages);
    }

    [Fact]
    public void GuestOrderWithThreeOrFewerInStockIsDeliveredInSixDays()
    {
        var dialog = OrderDialog(null, ("J384T6", 1), ("F635R4", 1));
        dialog.PickupPointSelected = dialog.PickupPoints[0];

        dialog.GenerateOrderCommand.Execute().Subscribe();

        var order = PlacedOrder(dialog.NumberOrder - 1);
        // A guest order has no client name.
        Assert.Null(order.ClientName);
        // This basket is due six days ahead, not three.
        Assert.Equal(DateOnly.FromDateTime(DateTime.Now.AddDays(6)), order.Orderdeliverydate);
    }

    [Fact]
    public void OrderThatTheDatabaseRefusesGetsNoNumberAndNoTicketButCanBePlacedAgain()
    {
        var dialog = OrderDialog(null, ("F635R4", 1));
        var number = dialog.NumberOrder;

        // No pickup point is chosen, so the order's pickup point is 0, which the database refuses.
        dialog.GenerateOrderCommand.Execute().Subscribe();

        // The refused order keeps its number; the file is deleted first so an earlier run's ticket
        // can't make the missing-file check pass.
        Assert.Equal(number, dialog.NumberOrder);
        var path = Path.Combine(Path.GetTempPath(), "ticket-refused.pdf");
        File.Delete(path);
        dialog.SaveFile(path);
        Assert.False(File.Exists(path));

        // The same dialog can retry after a pickup point is chosen, and the new order holds only
        // F635R4.
        dialog.PickupPointSelected = dialog.PickupPoints[0];
        dialog.GenerateOrderCommand.Execute().Subscribe();
        Assert.NotEqual(number, dialog.NumberOrder);
        Assert.Equal("F635R4", PlacedOrder(dialog.NumberOrder - 1).Orderproducts.Single().Productarticlenumber);
    }
}
