/*
 * Opens a modal order dialog whenever its view model raises the ShowDialog interaction, and
 * answers that interaction after the dialog closes.
 */
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.ReactiveUI;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade;

public partial class ClientProductControl : ReactiveUserControl<ClientProductViewModel>
{
    public ClientProductControl()
    {
        // The handler is registered on activation and disposed on deactivation, so ViewModel must
        // already be set when the control activates.
        this.WhenActivated(disposables =>
            disposables(ViewModel!.ShowDialog.RegisterHandler(DoShowOrderDialogAsync)));
        InitializeComponent();
    }

    private async Task DoShowOrderDialogAsync(IInteractionContext<OrderShowDialogViewModel, bool> interaction)
    {
        var dialog = new OrderShowDialog();
        dialog.DataContext = interaction.Input;

        await dialog.ShowDialog<OrderShowDialogViewModel?>(TopLevel.GetTopLevel(this) as Window);
        // The interaction is answered with true however the dialog was closed.
        interaction.SetOutput(true);
    }
}
