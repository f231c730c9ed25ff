/* 
 * Write implementation code for buttons here. 
 * MVVM: write code setting up binding to ViewModels in the *ViewModel classes, as much as possible.
 */

using System.Windows;
using System.Windows.Controls;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for FontPageFormattingView.xaml
    /// </summary>
    public partial class FontPageFormattingView : Window {
        public FontPageFormattingView() {
            InitializeComponent();
            this._rtbx.Document = this.ViewModel.Document;
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
        }

        private void OnButtonDefaultClicked(object sender, RoutedEventArgs e) {
            this.ViewModel.ShowDefaultFontDialog();
        }

        private void OnButtonNotesClicked(object sender, RoutedEventArgs e) {
            this.ViewModel.ShowSpecNotesFontDialog();
        }

        private void OnButtonArticlesClicked(object sender, RoutedEventArgs e) {
            this.ViewModel.ShowArticlesFontDialog();
        }

        private void OnButtonPartsClicked(object sender, RoutedEventArgs e) {
            this.ViewModel.ShowPartsFontDialog();
        }

        private void OnButtonModifyClicked(object sender, RoutedEventArgs e) {
            this.ViewModel.ShowMarginDialog();
            this.Activate();
        }
    }
}
