/*
 * Hosts the login view model; its activation block registers nothing, so the control only loads
 * its XAML.
 */
using Avalonia.Controls;
using Avalonia.ReactiveUI;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade;

public partial class LoginControl : ReactiveUserControl<LoginViewModel>
{
    public LoginControl()
    {
        this.WhenActivated(disposables => { });
        InitializeComponent();
    }
}
