/*
 * Presents the product catalogue to a signed-in user and collects an order. The constructor loads
 * every product once into _dataSource. DisplayList then rebuilds the visible Products list from it
 * whenever SearchWord, SelectedFilterValue or SelectedSortValue changes. AddToOrderCommand counts
 * quantities per article number in ProductOrder, and AttachToOrderCommand hands that dictionary to
 * a dialog through the ShowDialog interaction. AttachToOrderManagerCommand sends managers to the
 * order-management screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Data.Repository;
using demo_trade.Domain;
using demo_trade.UI.Presenters;
using ReactiveUI;

namespace demo_trade.ViewModels;

public class ClientProductViewModel : ViewModelBase, IRoutableViewModel
{
    private User _user = new User();

    private GuestProductUseCase _guestProductUseCase;

    private bool _isManager = false;
    /// <summary>
    /// A new GUID is produced on every read, so the segment differs each time the router asks for
    /// it.
    /// </summary>
    public string UrlPathSegment => Guid.NewGuid().ToString();
    
    public bool IsManager
    {
        get => _isManager;
        set => this.RaiseAndSetIfChanged(ref _isManager, value);
    }

    /// <summary>
    /// Keyed by article number; each value holds the presenter last added for that article and its
    /// quantity.
    /// </summary>
    private Dictionary<string, (ProductPresenter, int)> _productOrder = new();
    public Dictionary<string, (ProductPresenter, int)> ProductOrder
    {
        get => _productOrder;
        set => this.RaiseAndSetIfChanged(ref _productOrder, value);
    }

    public User AutorizedUser
    {
        get => _user;
        set => this.RaiseAndSetIfChanged(ref _user, value);
    }
    
    public List<ProductPresenter> ProductOrderList
    {
        get => _productOrderList;
        set => this.RaiseAndSetIfChanged(ref _productOrderList, value);
    }
    private List<ProductPresenter> _productOrderList = new();

    private bool _thereItemsInOrder = false;
    public bool ThereItemsInOrder
    {
        get => _thereItemsInOrder;
        set => this.RaiseAndSetIfChanged(ref _thereItemsInOrder, value);
    }
    public ReactiveCommand<ProductPresenter, Unit> AddToOrderCommand { get; }
    public ReactiveCommand<Unit, Unit> AttachToOrderCommand {get;}
    public ReactiveCommand<Unit, Unit> AttachToOrderManagerCommand { get; }
    
    /// <summary>
    /// Maps SelectedFilterValue to a discount range: start is inclusive, end is exclusive, and a
    /// null end means no upper bound. DisplayList never looks up key 0, because it skips filtering
    /// when the value is 0.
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
    public ClientProductViewModel(IScreen home, IProductRepository productRepository, User user)
    {
        AutorizedUser = user;
        HostScreen = home;
        // Role values 1 and 3 enable the manager option; any other value leaves IsManager false.
        if (AutorizedUser.Userrole == 1 || AutorizedUser.Userrole == 3) IsManager = true;



        this._guestProductUseCase = new GuestProductUseCase(productRepository);
        // This load comes before the subscriptions because WhenAnyValue emits the current value as
        // soon as it is subscribed. Each subscription therefore calls DisplayList at once and
        // needs the data already loaded.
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

        AddToOrderCommand = ReactiveCommand.Create<ProductPresenter>(product =>
        {
            // A repeated article has its quantity raised by one, and its stored presenter is
            // replaced with the one just passed; a new article starts at 1. The dictionary is
            // changed in place, so the ProductOrder setter and its notification are not involved.
            if(ProductOrder.ContainsKey(product.ArticleNumber))
            {
                var orderItem = ProductOrder[product.ArticleNumber];
                ProductOrder[product.ArticleNumber] = (product, orderItem.Item2 + 1);
            }
            else
            {
                ProductOrder.Add(product.ArticleNumber, (product, 1));
            }
            // This is true after every add, since the dictionary holds at least the entry just
            // written.
            ThereItemsInOrder = ProductOrder.Keys.Count > 0;
        });
        AttachToOrderManagerCommand = ReactiveCommand.Create(() =>
        {
            var orderUseCase = new OrderManagerUseCase(new SQLOrderManagerRepository());
            // Builds a fresh manager use case on each execution and pushes the new view model onto
            // the host screen's router.
            HostScreen.Router.Navigate.Execute(new OrderManagerViewModel(HostScreen, orderUseCase));
        });
        ShowDialog = new Interaction<OrderShowDialogViewModel, bool>();
        AttachToOrderCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            var orderUseCase = new OrderClientUseCase(
                new SQLOrderClientRepository(),
                new SQLPickupRepository()
                );
            // Passes the same ProductOrder dictionary instance, together with the user given to
            // the constructor.
            var viewModel = new OrderShowDialogViewModel(ProductOrder, orderUseCase, user);
            // Waits for the handler the view registered on ShowDialog; ReactiveUI throws if no
            // handler is registered.
            var result = await ShowDialog.Handle(viewModel);
            if (result)
            {
                Console.WriteLine("Данные какие-то сохранились");
            }
        });
    }

    public Interaction<OrderShowDialogViewModel, bool> ShowDialog { get; }
    
    /// <summary>
    /// Products without a discount never match. With SelectedFilterValue 2, the range is (10, 15):
    /// a discount of 12 passes and 15 fails. With value 3, the range is (15, null): a discount of
    /// 20 passes through the open-ended check. A value outside 0–3 makes the indexer throw
    /// KeyNotFoundException.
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
    /// Filters, then searches, then sorts, each step producing a new list; when no step applies,
    /// Products receives _dataSource itself. The search is a case-insensitive substring match on
    /// Name in the current culture. Sort value 1 orders by Cost descending, 2 orders ascending, and
    /// any other value keeps the source order.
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
