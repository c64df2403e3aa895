using System.ComponentModel;

namespace GoogleRadar.ViewModel
{
    public interface IViewModel<TModel>: IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The model is hidden from the designer and marked as not bindable.
        /// </summary>
        [Browsable(false),
        Bindable(false)]
        TModel Model { get; set; }
    }
}
