using System.ComponentModel;

namespace AbGui.Controls.NotifyIcon
{
    /// <summary>
    /// What a balloon shows besides its text: whether it offers its main button.
    /// </summary>
    public class BalloonModel : INotifyPropertyChanged
    {
        private bool _isMainButtonVisible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsMainButtonVisible
        {
            get { return _isMainButtonVisible; }
            set
            {
                _isMainButtonVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsMainButtonVisible)));
            }
        }
    }
}
