/*
 * Prefills the product key box with the stored license code and lets the user paste, clear or
 * validate it. Validate sets a true dialog result only when SpecMacroLicensing.ValidateLicense
 * accepts the text; otherwise it shows an error and leaves the dialog open. Cancel sets a false
 * result.
 */
using Ixmevik.CopyProtection;
using System.Windows;

namespace Ixmevik.Forms
{
    /// <summary>
    /// Interaction logic for EnterProductKey.xaml
    /// </summary>
    public partial class EnterProductKey
    {
        public EnterProductKey()
        {
            InitializeComponent();
            // Starts from the currently stored code, so reopening the dialog shows the key already
            // entered.
            _tbxPassword.Text = SpecMacroLicensing.License.LicenseCode;
        }

        private void OnButtonValidateClicked(object sender, RoutedEventArgs e)
        {
            if (SpecMacroLicensing.ValidateLicense(_tbxPassword.Text))
            {
                DialogResult = true;
            }
            else
            {
                MessageBox.Show("License could not be validated", "Error - Zalvedor SpecMacros",MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void OnButtonClearClicked(object sender, RoutedEventArgs e)
        {
            _tbxPassword.Text = string.Empty;
        }

        private void OnButtonPasteClicked(object sender, RoutedEventArgs e)
        {
            // Replaces the box contents rather than inserting at the caret.
            _tbxPassword.Text = Clipboard.GetText();
        }
    }
}
