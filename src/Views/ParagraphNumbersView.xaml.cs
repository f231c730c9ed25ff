/*
 * Code-behind for a dialog that shows the view model's Document in a rich text box; OK and Cancel
 * only set a true or false result.
 */
using System.Windows;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for ParagraphNumbersView.xaml
    /// </summary>
    public partial class ParagraphNumbersView : Window {
        public ParagraphNumbersView() {
            InitializeComponent();
            _rtbx.Document = ViewModel.Document;
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
