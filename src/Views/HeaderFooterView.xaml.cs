/*
 * Code-behind for the header and footer dialog. It fills the numeric split box from the saved
 * HeaderSplitCount, prepares the view model, and shows the view model's preview document in the
 * rich text box. Each change in the split box is passed on to ViewModel.SplitValue. OK asks the
 * view model to save and then closes with a true result. Cancel closes with false and saves
 * nothing.
 */
using Ixmevik.Settings;
using System;
using System.Globalization;
using System.Windows;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for HeaderFooterView.xaml
    /// </summary>
    public partial class HeaderFooterView : Window {
        public HeaderFooterView() {
            InitializeComponent();
            _nudSplit.OnValueChanged += OnSplitValueChanged;
            _nudSplit.Text = UserSettings.CurrentSettings.HeaderSplitCount.ToString(CultureInfo.InvariantCulture);
            ViewModel.Setup();
            _rtbx.Document = ViewModel.DocumentPreview;
        }

        ~HeaderFooterView() {
            _nudSplit.OnValueChanged -= OnSplitValueChanged;
        }

        private void OnSplitValueChanged(object sender, EventArgs e) {
            if (sender is UserControls.NumericUpDown n) {
                // An empty box is skipped, so SplitValue keeps its last value while the user
                // clears the field to type a new number.
                if (!string.IsNullOrEmpty(n.Text)) {
                    ViewModel.SplitValue = Convert.ToInt32(n.Text);
                }
            }
        }
        
        private void OnEditProjectInformationFontsClicked(object sender, RoutedEventArgs e) {
            ViewModel.ShowProjectInformationFontDialog();
        }
        
        private void OnEditSectionInformationFontsClicked(object sender, RoutedEventArgs e) {
            ViewModel.ShowSectionInformationFontDialog();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            ViewModel.Save();
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
