/*
 * Backs the spec note options dialog, mirroring three UserSettings.CurrentSettings flags as two
 * option pairs and one checkbox. Each change is written back the moment a property is set. Visible
 * and Invisible both drive SpecNoteOnScreenVisible, Printable and NonPrintable both drive
 * SpecNotePrintModeVisible, and RemoveSpecNotesSelected drives SpecNotePermanentlyRemove. The
 * constructor first loads these selections from the settings and then fills the labels in English
 * or French.
 */
using System.ComponentModel;
using Ixmevik.Settings;

namespace Ixmevik.ViewModels
{
   internal class SpecNoteViewModel : INotifyPropertyChanged
    {
        #region Constructor
        // **********************************
        // Constructor
        // ***********************************

        public SpecNoteViewModel()
        {
            // Only one member of each pair is set true, and the other stays at its default of
            // false. The setter writes back the value just read: a stored false sets
            // InvisibleSelected true, which writes !true, that is false, so construction leaves
            // the settings unchanged.
            if (UserSettings.CurrentSettings.SpecNoteOnScreenVisible)
            {
                VisibleSelected = true;
            }
            else
            {
                InvisibleSelected = true;
            }

            if (UserSettings.CurrentSettings.SpecNotePrintModeVisible)
            {
                PrintableSelected = true;
            }
            else
            {
                NonPrintableSelected = true;
            }

            // Assigned through the setter, which writes the same value straight back to the
            // settings.
            RemoveSpecNotesSelected = UserSettings.CurrentSettings.SpecNotePermanentlyRemove;

            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }

        }

        // *************************************
        // From Constructor
        // *************************************

        private void DisplayFrench()
        {
            TitleText = "Macro Note de devis - Zalvedor";
            SpecNotesDescription = "Les notes peuvent être cachées à l’écran et sur les documents imprimés. Sélectionner les fonctions désirées:";
            NotesOnScreenText = "Notes à l'écran";
            VisibleText = "Visibles";
            InvisibleText = "Invisibles";
            NotesPrintModeText = "Mode d'impression des notes";
            PrintableText = "Imprimables";
            NonPrintableText = "Non imprimables";
            RemoveSpecNotesText = "Retirer définitivement les notes de devis";
            CancelText = "Annuler";
        }

        private void DisplayEnglish()
        {
            TitleText = "Zalvedor Specification Note Macro";
            SpecNotesDescription = "Spec notes can be set as hidden on screen and on printed documents.  Select the desired spec note functions:";
            NotesOnScreenText = "Notes On-Screen";
            VisibleText = "Visible";
            InvisibleText = "Invisible";
            NotesPrintModeText = "Notes Print Mode";
            PrintableText = "Printable";
            NonPrintableText = "Non-Printable";
            RemoveSpecNotesText = "Permanently remove spec notes";
            CancelText = "Cancel";
        }
        #endregion

        #region Properties
        // *********************
        // Properties
        // *********************

        private bool _bRemoveSpecNotesSelected;
        public bool RemoveSpecNotesSelected
        {
            get { return _bRemoveSpecNotesSelected; }
            set
            {
                // The setting changes as soon as any selection property is set, and the class
                // keeps no earlier value to restore.
                _bRemoveSpecNotesSelected = value;
                RaisePropertyChanged("RemoveSpecNotesSelected");
                UserSettings.CurrentSettings.SpecNotePermanentlyRemove = _bRemoveSpecNotesSelected;
            }
        }

        private bool _bVisibleSelected;
        public bool VisibleSelected
        {
            get { return (_bVisibleSelected); }
            set
            {
                // The last setter of a pair to run decides the stored flag. When the pair is bound
                // to grouped option buttons, WPF sets one true and the other false, and both
                // writes agree. For example, Visible true writes true, and Invisible false writes
                // !false, also true.
                _bVisibleSelected = value;
                RaisePropertyChanged("VisibleSelected");
                UserSettings.CurrentSettings.SpecNoteOnScreenVisible = _bVisibleSelected;
            }
        }

        private bool _bInvisibleSelected;
        public bool InvisibleSelected
        {
            get { return (_bInvisibleSelected); }
            set
            {
                _bInvisibleSelected = value;
                RaisePropertyChanged("InvisibleSelected");
                // Inverted because this flag stands for the opposite value of the same setting:
                // true stores false and false stores true.
                UserSettings.CurrentSettings.SpecNoteOnScreenVisible = !_bInvisibleSelected;
            }
        }

        private bool _bPrintableSelected;
        public bool PrintableSelected
        {
            get { return _bPrintableSelected; }
            set
            {
                _bPrintableSelected = value;
                RaisePropertyChanged("PrintableSelected");
                UserSettings.CurrentSettings.SpecNotePrintModeVisible = _bPrintableSelected;
            }
        }

        private bool _bNonPrintableSelected;
        public bool NonPrintableSelected
        {
            get { return _bNonPrintableSelected; }
            set
            {
                _bNonPrintableSelected = value;
                RaisePropertyChanged("NonPrintableSelected");
                // Inverted like InvisibleSelected: NonPrintableSelected true stores
                // SpecNotePrintModeVisible false.
                UserSettings.CurrentSettings.SpecNotePrintModeVisible = !_bNonPrintableSelected;
            }
        }

        #region Localization
        private string _strTitle;
        public string TitleText
        {
            get { return _strTitle; }
            set
            {
                _strTitle = value;
                // The label properties only raise PropertyChanged and never touch the settings.
                RaisePropertyChanged("TitleText");
            }
        }

        private string _strSpecNotesDescription;
        public string SpecNotesDescription
        {
            get { return _strSpecNotesDescription; }
            set { _strSpecNotesDescription = value; RaisePropertyChanged("SpecNotesDescription");  }
        }

        private string _strNotesOnScreen;
        public string NotesOnScreenText
        {
            get { return _strNotesOnScreen; }
            set { _strNotesOnScreen = value; RaisePropertyChanged("NotesOnScreenText");  }
        }

        private string _strNotesPrintMode;
        public string NotesPrintModeText
        {
            get { return _strNotesPrintMode; }
            set { _strNotesPrintMode = value; RaisePropertyChanged("NotesPrintModeText"); }
        }

        private string _strVisible;
        public string VisibleText
        {
            get { return _strVisible; }
            set { _strVisible = value; RaisePropertyChanged("VisibleText"); }
        }

        private string _strInvisible;
        public string InvisibleText
        {
            get { return _strInvisible; }
            set { _strInvisible = value; RaisePropertyChanged("InvisibleText");  }
        }

        private string _strPrintable;
        public string PrintableText
        {
            get { return _strPrintable; }
            set { _strPrintable = value; RaisePropertyChanged("PrintableText"); }
        }

        private string _strNonPrintable;
        public string NonPrintableText
        {
            get { return _strNonPrintable; }
            set { _strNonPrintable = value; RaisePropertyChanged("NonPrintableText"); }
        }

        private string _strRemoveSpecNotes;
        public string RemoveSpecNotesText
        {
            get { return (_strRemoveSpecNotes); }
            set { _strRemoveSpecNotes = value; RaisePropertyChanged("RemoveSpecNotesText"); }
        }

        private string _strCancel;
        public string CancelText
        {
            get { return (_strCancel); }
            set { _strCancel = value; RaisePropertyChanged("CancelText"); }
        }

        #endregion

        #endregion

        #region Events
        // ********************
        // Events
        // ********************

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached, so the constructor's assignments notify
        /// nobody. Bindings pick up those values when they first read the properties.
        /// </summary>
        private void RaisePropertyChanged(string str)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(str));
            }
        }

        #endregion
    }
}
