namespace GoogleClean.ViewModel
{
    /// <summary>
    /// Base of a view model that shows one model object.
    /// </summary>
    public abstract class ViewModelBase<TModel> : ViewModelBase
        where TModel : class
    {
        protected ViewModelBase(TModel model)
        {
            Model = model;
        }

        public TModel Model { get; }
    }
}
