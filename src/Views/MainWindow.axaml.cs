/*
 * Main application window for the main view model; activation registers nothing, so it only loads
 * its XAML.
 */
using Avalonia.Controls;
using Avalonia.ReactiveUI;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade.Views;

public partial class MainWindow : ReactiveWindow<MainWindowViewModel>
{
    public MainWindow()
    {
        this.WhenActivated(disposables => { });
        InitializeComponent();
    }
}
