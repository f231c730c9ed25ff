/*
 * Backs the table of contents options dialog. Three independent checkbox properties mirror the
 * TocAddHyperlinks, TocAppendSectionItemsWithFileDate and TocHideEmptyDivisions flags in
 * UserSettings.CurrentSettings, and each setter writes its flag back immediately. The constructor
 * copies the stored flags in, then fills the labels in English or French according to
 * MainLanguageEnglish.
 */
using System.ComponentModel;
using Ixmevik.Settings;

namespace Ixmevik.ViewModels
{
    internal class TableOfContentsViewModel : INotifyPropertyChanged
    {
        // ************************
        // Constructor
        // ************************

        public TableOfContentsViewModel()
        {
            // Only true flags go through the setters. A false flag leaves its field at the default
            // false and is not rewritten, so construction never changes the stored settings.
            if (UserSettings.CurrentSettings.TocAddHyperlinks)
            {
                HyperlinksSelected = true;
            }
            if (UserSettings.CurrentSettings.TocAppendSectionItemsWithFileDate)
            {
                AppendFileDateSelected = true;
            }
            if (UserSettings.CurrentSettings.TocHideEmptyDivisions)
            {
                HideEmptyDivisionsSelected = true;
            }

            // The language is read once here, so a later change to the setting does not relabel
            // this instance.
            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }
        }

        private void DisplayEnglish()
        {
            TitleText = "Zalvedor Table of Contents Macro";
            OptionsText = "Options:";
            HyperlinksText = "Add hyperlinks to sections";
            AppendFileDateText = "Append Section items with file date";
            HideEmptyDivisionsText = "Hide empty Divisions";
            CancelText = "Cancel";
        }

        private void DisplayFrench()
        {
            TitleText = "Macro Table des matières - Zalvedor";
            // The options label is the same in both languages.
            OptionsText = "Options:";
            HyperlinksText = "Ajouter des hyperliens aux sections";
            AppendFileDateText = "Ajouter la date de création au nom du fichier";
            HideEmptyDivisionsText = "Cacher les divisions vides";
            CancelText = "Annuler";
        }

        // *************************
        // Property
        // *************************

        private bool _bHyperlinksSelected;
        public bool HyperlinksSelected {
            get { return _bHyperlinksSelected; }
            set
            {
                // Setting a checkbox property updates the stored flag at once, with no earlier
                // value kept to restore.
                _bHyperlinksSelected = value;
                RaisePropertyChanged("HyperlinksSelected");
                UserSettings.CurrentSettings.TocAddHyperlinks = _bHyperlinksSelected;
            }
        }


        private bool _bAppendFileDateSelected;
        public bool AppendFileDateSelected
        {
            get { return _bAppendFileDateSelected; }
            set
            {
                _bAppendFileDateSelected = value;
                RaisePropertyChanged("AppendFileDateSelected");
                UserSettings.CurrentSettings.TocAppendSectionItemsWithFileDate = _bAppendFileDateSelected;
            }
        }

        private bool _bHideEmptyDivisionsSelected;
        public bool HideEmptyDivisionsSelected
        {
            get { return _bHideEmptyDivisionsSelected; }
            set
            {
                _bHideEmptyDivisionsSelected = value;
                RaisePropertyChanged("HideEmptyDivisionsSelected");
                UserSettings.CurrentSettings.TocHideEmptyDivisions = _bHideEmptyDivisionsSelected;
            }
        }

        // *****************
        // Localization
        // *****************

        private string _strCancel;
        public string CancelText
        {
            get { return _strCancel; }
            // The label properties only raise PropertyChanged and do not write to UserSettings.
            set { _strCancel = value; RaisePropertyChanged("CancelText"); }
        }

        private string _strTitle;
        public string TitleText
        {
            get { return _strTitle; }
            set { _strTitle = value; RaisePropertyChanged("TitleText"); }
        }

        private string _strOptions;
        public string OptionsText
        {
            get { return _strOptions; }
            set { _strOptions = value; RaisePropertyChanged("OptionsText"); }
        }

        private string _strHyperlinks;
        public string HyperlinksText
        {
            get { return _strHyperlinks; }
            set { _strHyperlinks = value; RaisePropertyChanged("HyperlinksText"); }
        }

        private string _strAppendFileDate;
        public string AppendFileDateText
        {
            get { return _strAppendFileDate; }
            set { _strAppendFileDate = value; RaisePropertyChanged("AppendFileDateText"); }
        }

        private string _strHideEmptyDivisions;
        public string HideEmptyDivisionsText
        {
            get { return _strHideEmptyDivisions; }
            set { _strHideEmptyDivisions = value; RaisePropertyChanged("HideEmptyDivisionsText"); }
        }

        // *****************
        // Event
        // *****************

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no handler attached, as during construction, the notification is skipped.
        /// </summary>
        private void RaisePropertyChanged(string str)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(str));
            }
        }
    }
}
