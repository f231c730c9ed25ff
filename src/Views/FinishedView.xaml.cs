/*
 * Completion dialog reporting whether a macro finished or was cancelled; OK closes it with a true
 * dialog result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for FinishedView.xaml
    /// </summary>
    public partial class FinishedView : Window {
        public FinishedView(bool bOkay) {
            InitializeComponent();

            // Title and label get fixed text only when the main language isn't English; the status
            // value below is translated either way.
            if (!Settings.UserSettings.CurrentSettings.MainLanguageEnglish) {
                this.Title = "Fini";
                this._tblkStatus.Text = "Statut";
            }

            if (bOkay)
                this._tblkStatusValue.Text = Common.RetrieveTranslatedString("Macro Finished");
            else
                this._tblkStatusValue.Text = Common.RetrieveTranslatedString("Macro Cancelled");
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }
    }
}
