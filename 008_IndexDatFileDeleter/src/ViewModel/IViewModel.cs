/*
 * Ties a view model to its wrapped model object and change notifications.
 */
using System.ComponentModel;

namespace IndexDatFileDeleter.ViewModel
{
    public interface IViewModel<TModel> : IViewModel, INotifyPropertyChanged
    {
        [Browsable(false)]
        [Bindable(false)]
        TModel Model { get; set; }
    }
}
