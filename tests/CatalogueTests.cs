/*
 * Checks the guest and client catalogue view models against the six seeded products: search,
 * sorting by cost, discount-band filtering, the shown-of-total text, card images and discounted
 * prices, basket counting and the manager flag per role. Most tests use SQLProductRepository, so
 * the expected articles and prices come from the seed data. One test swaps in a stub repository
 * whose product has only an article and a name set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Data.Repository;
using demo_trade.Utils;
using demo_trade.ViewModels;
using Xunit;

namespace demo_trade.Tests;

public class CatalogueTests
{
    private static GuestProductViewModel GuestCatalogue() =>
        new(new MainWindowViewModel(), new SQLProductRepository());

    /// <summary>
    /// The articles are sorted here so that assertions about set membership don't depend on the
    /// catalogue's current sort order.
    /// </summary>
    private static string[] Articles(GuestProductViewModel catalogue) =>
        catalogue.Products.Select(it => it.ArticleNumber).Order().ToArray();

    [Fact]
    public void SearchFilterAndSortChangeTheListAndItsCount()
    {
        var catalogue = GuestCatalogue();
        Assert.Equal("6 из 6", catalogue.StatisticText);

        // The mixed-case search word tests case-insensitive matching; the total in the text stays
        // 6 while only one product is shown.
        catalogue.SearchWord = "кЕДЫ";
        Assert.Equal(["J384T6"], Articles(catalogue));
        Assert.Equal("1 из 6", catalogue.StatisticText);

        // The search is cleared first so the sort checks cover all six products; sort value 1
        // orders by cost descending and 2 ascending.
        catalogue.SearchWord = string.Empty;
        catalogue.SelectedSortValue = 1;
        var costs = catalogue.Products.Select(it => it.Cost).ToList();
        Assert.Equal(costs.OrderByDescending(it => it), costs);
        catalogue.SelectedSortValue = 2;
        costs = catalogue.Products.Select(it => it.Cost).ToList();
        Assert.Equal(costs.Order(), costs);
    }

    /// <summary>
    /// A112T4, which has no discounted price, appears in none of the three bands.
    /// </summary>
    [Theory]
    [InlineData(1, new[] { "F635R4" })]
    [InlineData(2, new[] { "D572U8", "H782T5" })]
    [InlineData(3, new[] { "G783F5", "J384T6" })]
    public void DiscountFilterTakesStartAndLeavesEndAndNoDiscount(int band, string[] articles)
    {
        var catalogue = GuestCatalogue();
        catalogue.SelectedFilterValue = band;

        Assert.Equal(articles, Articles(catalogue));
    }

    [Fact]
    public void CardsCarryPictureAddressAndPriceWithDiscount()
    {
        var products = GuestCatalogue().Products.ToDictionary(it => it.ArticleNumber);

        // The image address is BASE_URL plus the article and .png, or default.png for a product
        // without its own picture, such as H782T5.
        Assert.Equal(ImageHelper.BASE_URL + "/A112T4.png", products["A112T4"].Image);
        Assert.Equal(ImageHelper.BASE_URL + "/default.png", products["H782T5"].Image);
        // 3081.80 is F635R4's price after its discount, and a product without a discount has a
        // null discounted price.
        Assert.Equal(3081.80m, products["F635R4"].CostWithDiscount);
        Assert.Null(products["A112T4"].CostWithDiscount);
    }

    /// <summary>
    /// The product's other fields are left unset, so the test checks that loading and counting
    /// still work, giving 1 of 1.
    /// </summary>
    private class ProductWithoutManufacturer : IProductRepository
    {
        public List<Product>? GetProducts() => [new Product { Productarticlenumber = "Z001Z1", Productname = "Шнурки" }];
    }

    [Fact]
    public void ProductWithoutManufacturerStillLoads()
    {
        var catalogue = new GuestProductViewModel(new MainWindowViewModel(), new ProductWithoutManufacturer());

        Assert.Equal("1 из 1", catalogue.StatisticText);
    }

    [Fact]
    public void AddingAProductAgainRaisesItsCountInTheBasket()
    {
        var catalogue = GuestCatalogue();
        Assert.False(catalogue.ThereItemsInOrder);
        var boots = catalogue.Products.First(it => it.ArticleNumber == "A112T4");

        // ReactiveCommand.Execute only runs once the observable is subscribed; the second add of
        // the same card raises its count to 2 instead of adding a second basket entry.
        catalogue.AddToOrderCommand.Execute(boots).Subscribe();
        catalogue.AddToOrderCommand.Execute(boots).Subscribe();

        Assert.True(catalogue.ThereItemsInOrder);
        Assert.Equal(2, Assert.Single(catalogue.ProductOrder.Values).Item2);
    }

    /// <summary>
    /// Role ids 1 and 3 set IsManager, and role id 2 doesn't.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    [InlineData(3, true)]
    public void OnlyRolesOneAndThreeManageOrders(int role, bool isManager)
    {
        var catalogue = new ClientProductViewModel(new MainWindowViewModel(), new SQLProductRepository(),
            new User { Userrole = role });

        Assert.Equal(isManager, catalogue.IsManager);
    }
}
