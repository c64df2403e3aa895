namespace GoogleRadar.ViewModel
{
    /// <summary>
    /// Marks a view model, whatever its model.
    /// </summary>
    public interface IViewModel
    {
    }
}
