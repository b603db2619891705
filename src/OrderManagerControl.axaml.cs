/*
 * Passes edits made in each order's date picker and status combo box on to the order manager view
 * model. Each control finds its order through the integer stored in its Tag.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.ReactiveUI;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade;

public partial class OrderManagerControl : ReactiveUserControl<OrderManagerViewModel>
{
    public OrderManagerControl()
    {
        this.WhenActivated(disposables => { });
        InitializeComponent();
    }

    private void DeliveryDatePicker_SelectedDateChanged(object? sender, DatePickerSelectedValueChangedEventArgs e)
    {
        var datePicker = (DatePicker)sender!;
        var orderId = datePicker.Tag as int?;

        // Clearing the date, or a change on a disabled picker, sends nothing to the view model.
        if (orderId.HasValue && datePicker.SelectedDate.HasValue && datePicker.IsEnabled)
        {
            ViewModel!.OrderDateChanged(orderId.Value, datePicker.SelectedDate.Value);
        }
    }

    private void StatusComboBox_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var comboBox = (ComboBox)sender!;
        var orderId = comboBox.Tag as int?;

        // Index 0, and -1 for no selection, are never forwarded, so only entries after the first
        // change a status; the raw index is sent as the new status.
        if (orderId.HasValue && comboBox.SelectedIndex > 0 && comboBox.IsEnabled)
        {
            ViewModel!.OrderStatusChanged(orderId.Value, comboBox.SelectedIndex);
        }
    }
}
