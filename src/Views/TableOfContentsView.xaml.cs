/*
 * Code-behind for a dialog with no logic beyond its layout: OK closes it with a true result and
 * Cancel with false.
 */
using System.Windows;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for TableOfContentsView.xaml
    /// </summary>
    public partial class TableOfContentsView : Window {
        public TableOfContentsView() {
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
