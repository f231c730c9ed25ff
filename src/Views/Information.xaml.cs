/*
 * Information dialog whose two buttons both close it with a true dialog result; only the reshow
 * button also sets ReshowRequested, so that flag is what tells the two apart afterwards.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for Information.xaml
    /// </summary>
    public partial class Information : Window {
        public bool ReshowRequested {
            get;
            private set;
        }

        public Information() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        private void OnButtonReshowRegistrationClicked(object sender, RoutedEventArgs e) {
            this.ReshowRequested = true;
            this.DialogResult = true;
        }
    }
}
