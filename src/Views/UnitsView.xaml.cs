/*
 * Code-behind for a dialog whose OK and Cancel buttons close it, setting DialogResult to true or
 * false.
 */
using System.Windows;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for UnitsView.xaml
    /// </summary>
    public partial class UnitsView {
        public UnitsView() {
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
