/*
 * Common ReactiveObject base through which view models raise property change notifications.
 */
using ReactiveUI;

namespace demo_trade.ViewModels;
public class ViewModelBase : ReactiveObject
{
    
}
