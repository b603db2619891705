/*
 * Root screen that owns the navigation router and opens the login view first, backed by the SQL
 * login repository.
 */
using demo_trade.Data.Repository;
using ReactiveUI;

namespace demo_trade.ViewModels;

public class MainWindowViewModel : ReactiveObject, IScreen
{
    public RoutingState Router { get; } = new RoutingState();

    public MainWindowViewModel()
    {
        SQLLoginRepository repository = new SQLLoginRepository();
        Router.Navigate.Execute(new LoginViewModel(this, repository));
    }
}
