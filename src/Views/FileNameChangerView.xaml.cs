/* 
 * Write implementation code for buttons here. 
 * MVVM: write code setting up binding to ViewModels in the *ViewModel classes, as much as possible.
 */

using System.Windows;
using System.Windows.Controls;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for FileNameChangerView.xaml
    /// </summary>
    public partial class FileNameChangerView : Window {
        public FileNameChangerView() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
        }
    }
}
