/*
 * Code-behind for a dialog whose OK and Cancel buttons close it with a true or false result.
 */
using System.Windows;

namespace Ixmevik.Views {
    public partial class SpecNoteView : Window {
        public SpecNoteView() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
