/*
 * Code-behind for a dialog opened with a section name and number, which it hands to the view
 * model; OK closes with true and Cancel with false.
 */
using System.Windows;

namespace Ixmevik.Views {
    public partial class SectionDetailsView : Window {
        public SectionDetailsView(string strSectionName, string strSectionNumber) {
            InitializeComponent();

            ViewModel.SectionName = strSectionName;
            ViewModel.SectionNumber = strSectionNumber;
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
