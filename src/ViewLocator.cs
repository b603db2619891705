/*
 * Resolves each known view model type to a new instance of its matching view, with that view model
 * set as DataContext.
 */
using System;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade;

public class ViewLocator : IViewLocator
{
    public IViewFor? ResolveView<T>(T? viewModel, string? contract = null)
    {
        // The contract argument is ignored; a null view model or any unlisted type falls through
        // to the discard and throws ArgumentOutOfRangeException.
        return viewModel switch
        {
            LoginViewModel context => new LoginControl { DataContext = context },
            GuestProductViewModel context => new GuestProductControl() { DataContext = context },
            ClientProductViewModel context => new ClientProductControl() { DataContext = context },
            OrderShowDialogViewModel context => new OrderShowDialog() { DataContext = context },
            OrderManagerViewModel context => new OrderManagerControl() { DataContext = context },
            _ => throw new ArgumentOutOfRangeException(nameof(viewModel))
        };
    }
}
