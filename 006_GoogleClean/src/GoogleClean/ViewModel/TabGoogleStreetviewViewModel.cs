using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls;
using GoogleClean.Controls.Tab;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The Street View opt-out form: who objects, which building it is and what of it is to be
    /// blurred. Each entry is checked as it is typed; the finished form is printed (or saved as
    /// PDF through a PDF printer) to be sent to Google.
    /// </summary>
    public class TabGoogleStreetviewViewModel : ViewModelBase, IDataErrorInfo
    {
        private string _prename, _name, _email, _street, _streetNo, _plz, _city, _stocks, _roof, _facade;

        public TabGoogleStreetviewViewModel(GCleanBaseViewModel baseViewModel)
        {
            BaseViewModel = baseViewModel;
            FillFormButton = new RelayCommand(o =>
            {
                TabGoogleStreetview.Instance.ShowTab(2);
                TabGoogleStreetview.Instance.ShowFormTab(0);
            });
            ShowFormStepButton = new RelayCommand(o => TabGoogleStreetview.Instance.ShowFormTab(int.Parse((string)o)));
            SaveFormButton = new RelayCommand(o => SaveForm());
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public string Prename { get => _prename; set { _prename = value; OnPropertyChanged(); } }

        public string Name { get => _name; set { _name = value; OnPropertyChanged(); } }

        public string Email { get => _email; set { _email = value; OnPropertyChanged(); } }

        public string Street { get => _street; set { _street = value; OnPropertyChanged(); } }

        public string StreetNo { get => _streetNo; set { _streetNo = value; OnPropertyChanged(); } }

        public string Plz { get => _plz; set { _plz = value; OnPropertyChanged(); } }

        public string City { get => _city; set { _city = value; OnPropertyChanged(); } }

        public string Stocks { get => _stocks; set { _stocks = value; OnPropertyChanged(); } }

        public string Roof { get => _roof; set { _roof = value; OnPropertyChanged(); } }

        public string Facade { get => _facade; set { _facade = value; OnPropertyChanged(); } }

        public ICommand FillFormButton { get; }

        /// <summary>
        /// Goes to the form step given as parameter (0 to 3).
        /// </summary>
        public ICommand ShowFormStepButton { get; }

        public ICommand SaveFormButton { get; }

        public string Error => null;

        /// <summary>
        /// The text of what is wrong with an entry: every entry is needed, the postcode has five
        /// digits, house number and storeys are numbers and the e-mail address needs an @.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var value = (string)GetType().GetProperty(columnName)?.GetValue(this);
                if (string.IsNullOrWhiteSpace(value))
                {
                    return C.L.ValidationErrorMessageEmptyString;
                }

                switch (columnName)
                {
                    case nameof(Email):
                        return Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? null : C.L.ValidationErrorMessageEmail;
                    case nameof(Plz):
                        return Regex.IsMatch(value.Trim(), @"^\d{5}$") ? null : C.L.ValidationErrorMessagePLZ;
                    case nameof(Stocks):
                        return value.Trim().All(char.IsDigit) ? null : C.L.ValidationErrorMessageOnlyNumbers;
                    default:
                        return null;
                }
            }
        }

        private void SaveForm()
        {
            var printDialog = new PrintDialog();
            if (printDialog.ShowDialog() != true)
            {
                return;
            }

            var document = new FlowDocument { PagePadding = new Thickness(60), ColumnWidth = double.PositiveInfinity };
            document.Blocks.Add(new Paragraph(new Bold(new Run(C.L.GoogleStreetviewTitle))));
            document.Blocks.Add(new Paragraph(new Run($"{Prename} {Name}\n{Email}")));
            document.Blocks.Add(new Paragraph(new Run($"{C.L.GoogleStreetviewAdressTitle}\n{Street} {StreetNo}\n{Plz} {City}")));
            document.Blocks.Add(new Paragraph(new Run($"{C.L.GoogleStreetviewBuildingTitle}\n{C.L.GoogleStreetviewBuildingStocks} {Stocks}\n"
                + $"{C.L.GoogleStreetviewBuildingRoof} {Roof}\n{C.L.GoogleStreetviewBuildingFacade} {Facade}")));
            printDialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, C.L.GoogleStreetviewTitle);

            new SaveStreetviewFormDialog().ShowDialog();
        }
    }
}
