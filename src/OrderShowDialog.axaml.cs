/*
 * Order window: each quantity spinner reports its new value to the view model under the line's
 * article number. The save button asks the user for a PDF file path and hands that path to the
 * view model to write.
 */
using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Avalonia.ReactiveUI;
using ReactiveUI;
using demo_trade.ViewModels;

namespace demo_trade;

public partial class OrderShowDialog : ReactiveWindow<OrderShowDialogViewModel>
{
    /// <summary>
    /// File type offered in the save picker, limited to the .pdf pattern.
    /// </summary>
    private static FilePickerFileType Pdf { get; } = new("All pdf")
    {
        Patterns = new[] { "*.pdf" }
    };

    public OrderShowDialog()
    {
        this.WhenActivated(disposables => { });
        InitializeComponent();
    }

    private void NumericUpDown_ValueChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        var numeric = sender as NumericUpDown;
        // The Tag holds the line's article number; controls without a Tag or with an empty value
        // are ignored.
        if (numeric!.Tag is null) return;
        var articleNumber = numeric.Tag.ToString()!;
        if (!numeric.Value.HasValue) return;
        // The decimal value is cast to int, dropping any fraction; for example 2.9 becomes 2.
        ViewModel!.NumericChange(articleNumber, (int)numeric.Value.Value);
    }

    private async void Save_Click(object sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this)!;

        var storageProvider = topLevel.StorageProvider;

        var options = new FilePickerSaveOptions
        {
            Title = "Сохранить талон",
            FileTypeChoices = new List<FilePickerFileType>{Pdf},
        };
        var file = await storageProvider.SaveFilePickerAsync(options);
        // A cancelled picker returns null and nothing is saved; otherwise the local file system
        // path is passed on.
        if (file is not null) ViewModel!.SaveFile(file.Path.LocalPath);
    }
}
