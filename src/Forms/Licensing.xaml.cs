/*
 * Builds the licensing dialog entirely in the constructor, using the usage-day counts passed in
 * and the shared SpecMacroLicensing.License state. When Feature4 is present, the dialog shows
 * evaluation progress. Otherwise it hides the evaluation controls and reports the expiry date and
 * whether the license is valid. The buttons end the dialog by setting DialogResult, which the
 * caller gets back from ShowDialog: false to exit, and true to continue the evaluation or after a
 * valid product key is entered.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Ixmevik.CopyProtection;
using System.Reflection;
using LogicNP.CryptoLicensing;

namespace Ixmevik.Forms
{
	/// <summary>
	/// Interaction logic for Licensing.xaml
	/// </summary>
	public partial class Licensing : Window
	{
		public Licensing(int nMaxUsageDays,
						 int nCurrentUsageDays,
						 bool bEvaluationExpired)
		{
			InitializeComponent();
			// The machine code identifies this computer; the copy button puts the same value on
			// the clipboard.
			_tbxHardwareKey.Text = new CryptoLicense().GetLocalMachineCodeAsString();
			_progressBar.Maximum = nMaxUsageDays;
			if (bEvaluationExpired == false)
			{
				nCurrentUsageDays--;	// Don't want it to show -1 days remaining
				// Example: with 30 maximum days and 10 used, the count drops to 9, so the bar and
				// the text show 21 of 30.
				_progressBar.Value = nMaxUsageDays - nCurrentUsageDays;
			}
			else
			{
				// An expired evaluation leaves the bar at its default of zero and blocks
				// continuing, leaving a product key or exit.
				_btnContinueEvaluation.IsEnabled = false;
			}

			// Feature4 being present is treated here as an evaluation license.
			if (SpecMacroLicensing.License.IsFeaturePresent(
					LicenseFeatures.Feature4,
					false))
			{
				_tblkNumberDaysLeft.Text = string.Format(
					"{0} of {1}",
					bEvaluationExpired == false ? nMaxUsageDays - nCurrentUsageDays : 0,
					nMaxUsageDays);
				_tbxStatus.Text = "Currently using Evaluation License Key";
			}
			else
			{
				_tblkNumberOfDaysLeft.Text = string.Format(
					"License expires on: {0}",
					SpecMacroLicensing.License.DateExpires.ToLongDateString());
				// If not evaluation, then these parts of the dialog don't show
				_progressBar.Visibility = Visibility.Collapsed;
				_tblkNumberDaysLeft.Visibility = Visibility.Collapsed;
				_btnContinueEvaluation.Visibility = Visibility.Collapsed;
				_tbxStatus.Visibility = Visibility.Visible;
				if (SpecMacroLicensing.LicenseIsValid == true)
				{
					_tbxStatus.Text = "License is valid.\r\n" +
									 "Currently using SpecMacros Standard License";
				}
				else
				{
					// The license status is turned into an exception whose text is shown as the
					// reason.
					var excThrown = SpecMacroLicensing.License.GetStatusException(
										SpecMacroLicensing.License.Status);
					_tbxStatus.Text = string.Format(
						"There is an error validating the license: {0}",
						excThrown);
				}
			}
			_tblkVersion.Text = string.Format("Version {0}.{1}.{2}",
					Assembly.GetExecutingAssembly().GetName().Version.Major,
					Assembly.GetExecutingAssembly().GetName().Version.Minor,
					Assembly.GetExecutingAssembly().GetName().Version.Build);
		}

		#region Event_Handlers

		private void _btnExit_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void _btnContinueEvaluation_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void _btnEnterProductKey_Click(object sender, RoutedEventArgs e)
		{
			var dlg = new EnterProductKey()
			{
				Owner = this
			};

			var ret = dlg.ShowDialog();
			// The dialog stays open unless the key was accepted and the license now validates.
			if (ret == true && SpecMacroLicensing.LicenseIsValid == true)
			{
				DialogResult = true;
			}
		}

		private void button1_Click(object sender, RoutedEventArgs e)
		{
			Clipboard.SetText(new CryptoLicense().GetLocalMachineCodeAsString());
		}

		#endregion Event_Handlers
	}
}
