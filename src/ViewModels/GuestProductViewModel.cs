/*
 * Shows the product catalogue to a guest and lets them build an order without a user. All products
 * are read once into _dataSource, and DisplayList derives Products from them whenever the search
 * word, discount filter or sort choice changes. AddToOrderCommand tallies quantities per article
 * number in ProductOrder. AttachToOrderCommand passes that dictionary, with a null user, to an
 * order dialog shown through ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using demo_trade.Data.RemoteData;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.UI.Presenters;
using ReactiveUI;

namespace demo_trade.ViewModels;

public class GuestProductViewModel : ViewModelBase, IRoutableViewModel
{
    /// <summary>
    /// Each read yields a fresh GUID, so no two reads return the same segment.
    /// </summary>
    public string UrlPathSegment => Guid.NewGuid().ToString();
    
    private GuestProductUseCase _guestProductUseCase;
    
    /// <summary>
    /// Maps an article number to the presenter last added for it and the quantity ordered so far.
    /// </summary>
    private Dictionary<string, (ProductPresenter, int)> _productOrder = new();
    public Dictionary<string, (ProductPresenter, int)> ProductOrder
    {
        get => _productOrder;
        set => this.RaiseAndSetIfChanged(ref _productOrder, value);
    }

    private bool _thereItemsInOrder = false;
    public bool ThereItemsInOrder
    {
        get => _thereItemsInOrder;
        set => this.RaiseAndSetIfChanged(ref _thereItemsInOrder, value);
    }
    public ReactiveCommand<ProductPresenter, Unit> AddToOrderCommand { get; }
    
    public ReactiveCommand<Unit, Unit> AttachToOrderCommand {get;}
    
    /// <summary>
    /// Holds the discount range for each filter choice: the start is inclusive, the end is
    /// exclusive, and a null end means no upper bound.
    /// </summary>
    private Dictionary<int, (int, int?)> _filterValues = new Dictionary<int, (int, int?)>()
    {
        {0, (0, null)},
        {1, (0, 10)},
        {2, (10, 15)},
        {3, (15, null)}
    };
    private int _selectedFilterValue = 0;

    public int SelectedFilterValue
    {
        get => _selectedFilterValue;
        set => this.RaiseAndSetIfChanged(ref _selectedFilterValue, value);
    }
    
    private int _selectedSortValue = 0;

    public int SelectedSortValue
    {
        get => _selectedSortValue;
        set => this.RaiseAndSetIfChanged(ref _selectedSortValue, value);
    }
    private string _searchWord = string.Empty;

    public string SearchWord
    {
        get => _searchWord;
        set => this.RaiseAndSetIfChanged(ref _searchWord, value);
    }
    
    private string _statisticText = string.Empty;
    public string StatisticText
    {
        get => _statisticText;
        set => this.RaiseAndSetIfChanged(ref _statisticText, value);
    }
    private List<ProductPresenter> _dataSource = [];
    private List<ProductPresenter> _products = [];
    public List<ProductPresenter> Products
    {
        get => _products;
        set => this.RaiseAndSetIfChanged(ref _products, value);
    }
    public IScreen HostScreen { get; }
    public GuestProductViewModel(IScreen home, IProductRepository productRepository)
    {
        HostScreen = home;
        _guestProductUseCase = new GuestProductUseCase(productRepository);
        // This load must come before the WhenAnyValue subscriptions, which call DisplayList as
        // soon as they are attached.
        _dataSource = _guestProductUseCase.GetProducts();

        this
            .WhenAnyValue(search => search.SearchWord)
            .Subscribe((_) =>
        {
            DisplayList();
        });

        this.WhenAnyValue(selectedFilter => selectedFilter.SelectedFilterValue)
            .Subscribe((_) =>
            {
                DisplayList();
            });
        this.WhenAnyValue(selectedSort => selectedSort.SelectedSortValue)
            .Subscribe((_) =>
            {
                DisplayList();
            });

        DisplayList();

        AddToOrderCommand = ReactiveCommand.Create<ProductPresenter>( product =>
        {
            // Repeat adds raise the quantity by one and store the latest presenter; the first add
            // starts the quantity at 1.
            if(ProductOrder.ContainsKey(product.ArticleNumber))
            {
                var orderItem = ProductOrder[product.ArticleNumber];
                ProductOrder[product.ArticleNumber] = (product, orderItem.Item2 + 1);
            }
            else
            {
                ProductOrder.Add(product.ArticleNumber, (product, 1));
            }
            // Always true at this point, as an entry was just written.
            ThereItemsInOrder = ProductOrder.Keys.Count > 0;
        });
        ShowDialog = new Interaction<OrderShowDialogViewModel, bool>();
        AttachToOrderCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            var orderUseCase = new OrderClientUseCase(
                new SQLOrderClientRepository(),
                new SQLPickupRepository()
            );
            // Guest orders pass null for the user; the dialog receives the same ProductOrder
            // instance, not a copy.
            var viewModel = new OrderShowDialogViewModel(ProductOrder, orderUseCase, null);
            // Completes with the boolean that the registered handler returns; only true leads to
            // the console message.
            var result = await ShowDialog.Handle(viewModel);
            if (result)
            {
                Console.WriteLine("Данные какие-то сохранились");
            }
        });
        
    }

    public Interaction<OrderShowDialogViewModel, bool> ShowDialog { get; }
    
    /// <summary>
    /// Products without a discount never match. With choice 1 the range is (0, 10): discounts of 0
    /// and 9 match, and 10 does not. A choice outside 0–3 throws KeyNotFoundException from the
    /// indexer.
    /// </summary>
    private bool FilterByDiscount(short? discount)
    {
        if (!discount.HasValue)
            return false;
        (int start, int? end) = _filterValues[SelectedFilterValue];

        if (end is null && start <= discount)
            return true;
        if (start <= discount && discount < end)
            return true;
        return false;
    }

    /// <summary>
    /// Applies the discount filter, then the case-insensitive name search, then the cost sort (1
    /// descending, 2 ascending). With no criteria set, Products is _dataSource itself. The count
    /// text compares the items shown with the total loaded.
    /// </summary>
    private void DisplayList()
    {
        var newList = _dataSource;
        if (SelectedFilterValue > 0)
        {
            newList = newList.Where(it => FilterByDiscount(it.DiscountAmount)).ToList();
        }
        if (!string.IsNullOrEmpty(SearchWord))
        {
            newList = newList.Where(it => it.Name.Contains(SearchWord, StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
        if (SelectedSortValue == 1)
        {
            newList = newList.OrderByDescending(it => it.Cost).ToList();
        }
        else if (SelectedSortValue == 2)
        {
            newList = newList.OrderBy(it => it.Cost).ToList();
        }
        Products = newList;
        StatisticText = $"{newList.Count} из {_dataSource.Count}";
    }
}
