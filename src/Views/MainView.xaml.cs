/*
 * Code-behind for the main dialog, whose height follows the view model. ExpandWindow fixes it at
 * 530 units tall and CollapseWindow at 350, by setting MinHeight and MaxHeight to the same value.
 * CloseWindow and Cancel end the dialog with true and false. The Information button opens a modal
 * Information window, and a reshow request from it closes this dialog with true.
 */
using System;
using System.Windows;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window {
        public MainView() {
            InitializeComponent();
            ViewModel.ExpandWindow += OnViewModelWindowExpanded;
            ViewModel.CollapseWindow += OnViewModelWindowCollapsed;
            ViewModel.CloseWindow += OnViewModelCloseWindow;
        }

        private void OnViewModelCloseWindow(object sender, EventArgs e) {
            DialogResult = true;
        }

        ~MainView() {
            ViewModel.ExpandWindow -= OnViewModelWindowExpanded;
            ViewModel.CollapseWindow -= OnViewModelWindowCollapsed;
            ViewModel.CloseWindow -= OnViewModelCloseWindow;
        }

        private void OnViewModelWindowCollapsed(object sender, EventArgs e) {
            MinHeight = 350;
            MaxHeight = 350;
        }

        private void OnViewModelWindowExpanded(object sender, EventArgs e) {
            MinHeight = 530;
            MaxHeight = 530;
        }

        /// <summary>
        /// Stays false unless the Information window asked for a reshow, so after a true result the
        /// caller can tell that case apart from a CloseWindow close.
        /// </summary>
        public bool ReshowRegistrationRequested { get; private set; } = false;

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void OnButtonInformationClicked(object sender, RoutedEventArgs e) {
            var infoWindow = new Information();
            infoWindow.ShowDialog();

            if (infoWindow.ReshowRequested) {
                ReshowRegistrationRequested = infoWindow.ReshowRequested;
                DialogResult = true;
            }
        }
    }
}
