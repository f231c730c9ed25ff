/*
 * Supplies the bound labels and the section name and number for a section details dialog. The
 * constructor reads MainLanguageEnglish once and fills the four label properties in English or
 * French. Every property setter stores its value and raises PropertyChanged under the property's
 * own name.
 */
using System.ComponentModel;
using Ixmevik.Settings;

namespace Ixmevik.ViewModels
{
    internal class SectionDetailsViewModel : INotifyPropertyChanged
    {
        public SectionDetailsViewModel()
        {
            // Labels are chosen only here, so changing the language setting later does not relabel
            // an existing instance.
            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }
        }

        private string _strTitle;
        private string _strSectionNameText;
        private string _strSectionNumberText;
        private string _strCancel;
        private string _strSectionName;
        private string _strSectionNumber;

        // ****************************
        // PROPERTIES
        // ****************************

        public string SectionName
        {
            // Unlike the other view models here, SectionName and SectionNumber live only in this
            // object and are never written to UserSettings. Both start null.
            get { return _strSectionName; }
            set
            {
                _strSectionName = value;
                // The raised name must match the property name exactly, or bound controls will not
                // refresh.
                RaisePropertyEvent("SectionName");
            }
        }

        public string SectionNumber
        {
            get { return _strSectionNumber; }
            set
            {
                _strSectionNumber = value;
                RaisePropertyEvent("SectionNumber");
            }
        }

        public string TitleText
        {
            get { return _strTitle; }
            set { _strTitle = value; RaisePropertyEvent("TitleText");  }
        }

        public string SectionNameText
        {
            get { return _strSectionNameText; }
            set { _strSectionNameText = value; RaisePropertyEvent("SectionNameText"); }
        }

        public string SectionNumberText
        {
            get { return _strSectionNumberText; }
            set { _strSectionNumberText = value; RaisePropertyEvent("SectionNumberText"); }
        }

        public string CancelText
        {
            get { return _strCancel; }
            set { _strCancel = value; RaisePropertyEvent("CancelText");  }
        }

        // *********************
        // METHODS
        // *********************

        private void DisplayEnglish()
        {
            TitleText = "Section Details";
            SectionNameText = "Section Name";
            SectionNumberText = "Section #";
            CancelText = "Cancel";
        }

        private void DisplayFrench()
        {
            TitleText = "Détails de la section";
            SectionNameText = "Nom de la section";
            // The section number label is the same in both languages.
            SectionNumberText = "Section #";
            CancelText = "Annuler";
        }

        // ************************************
        // EVENT CODE
        // ************************************

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, as during construction, so the label
        /// assignments made in the constructor raise no events.
        /// </summary>
        private void RaisePropertyEvent(string str)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(str));
            }
        }
    }
}
