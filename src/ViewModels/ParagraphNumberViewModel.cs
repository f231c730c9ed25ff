/*
 * Drives a paragraph-numbering dialog. Picking CSC or CSI stores the choice in
 * UserSettings.CurrentSettings.ParagraphNumbersCsc and rebuilds a short FlowDocument sample of
 * that numbering style. The sample and the label texts both take their language from the saved
 * MainLanguageEnglish setting, not from the thread culture. The constructor selects the saved
 * format, which builds the first sample, then fills the labels.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using Ixmevik.Enumerations;
using Ixmevik.Settings;

namespace Ixmevik.ViewModels
{
    class ParagraphNumberViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One FlowDocument is used for the object's whole lifetime. Samples are rebuilt in place
        /// through its Blocks, so Document never changes and needs no PropertyChanged.
        /// </summary>
        private readonly FlowDocument _flowDocument = new FlowDocument();
        private ParagraphNumberingType _selectedParagraphNumberingType;
        private string _strTitle;
        private string _strDescription;
        private string _strCscFormat;
        private string _strCsiFormat;
        private string _strCancel;

        public FlowDocument Document => _flowDocument;

        public ParagraphNumberingType SelectedParagraphNumberingType
        {
            get => _selectedParagraphNumberingType;
            set
            {
                _selectedParagraphNumberingType = value;
                RaisePropertyChanged("SelectedParagraphNumberingType");

                // Any value other than Csc is stored as false, so it reads back as Csi the next
                // time the view model is built.
                UserSettings.CurrentSettings.ParagraphNumbersCsc = _selectedParagraphNumberingType == ParagraphNumberingType.Csc;

                // The language is read from settings on every set, so a change to
                // MainLanguageEnglish shows only when a format is next selected.
                if (_selectedParagraphNumberingType == ParagraphNumberingType.Csc)
                {
                    if (UserSettings.CurrentSettings.MainLanguageEnglish)
                        CreateEnglishCscFlowDocument();
                    else
                        CreateFrenchCscFlowDocument();
                }
                else
                {
                    if (UserSettings.CurrentSettings.MainLanguageEnglish)
                        CreateEnglishCsiFlowDocument();
                    else
                        CreateFrenchCsiFlowDocument();
                }
            }
        }
        
        public string Title
        {
            get => _strTitle;
            set
            {
                _strTitle = value;
                RaisePropertyChanged("Title");
            }
        }

        public string Description
        {
            get => _strDescription;
            set
            {
                _strDescription = value;
                RaisePropertyChanged("Description");
            }
        }
        
        public string CscFormatText
        {
            get => _strCscFormat;
            set
            {
                _strCscFormat = value;
                RaisePropertyChanged("CscFormatText");
            }
        }

        public string CsiFormatText
        {
            get => _strCsiFormat;
            set
            {
                _strCsiFormat = value;
                RaisePropertyChanged("CsiFormatText");
            }
        }

        public string CancelText
        {
            get => _strCancel;
            set
            {
                _strCancel = value;
                RaisePropertyChanged("CancelText");
            }
        }

        // English document creation
        #region English Document

        private void CreateEnglishCscFlowDocument()
        {
            // Clearing first keeps repeated selections from stacking samples. The CSC sample
            // numbers both sub-levels with .1.
            _flowDocument.Blocks.Clear();
            _flowDocument.Blocks.Add(new Paragraph(new Run("1.1 Section Includes")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("    .1 Paragraph")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("       .1 Paragraph")));
        }

        private void CreateEnglishCsiFlowDocument()
        {
            // The CSI sample uses .A for the first sub-level and 1.1 below it.
            _flowDocument.Blocks.Clear();
            _flowDocument.Blocks.Add(new Paragraph(new Run("1.1 Section Includes")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("    .A Paragraph")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("       1.1 Paragraph")));
        }

        #endregion English Document

        // French document creation
        #region French Document

        private void CreateFrenchCscFlowDocument()
        {
            // The French builders keep the same three-line layout and numbering as the English
            // ones; only the paragraph text differs.
            _flowDocument.Blocks.Clear();
            _flowDocument.Blocks.Add(new Paragraph(new Run("1.1 Section Includes")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("    .1 La section comprend")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("       .1 La section comprend")));
        }

        private void CreateFrenchCsiFlowDocument()
        {
            _flowDocument.Blocks.Clear();
            _flowDocument.Blocks.Add(new Paragraph(new Run("1.1 Section Includes")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("    .A La section comprend")));
            _flowDocument.Blocks.Add(new Paragraph(new Run("       1.1  La section comprend")));
        }

        #endregion French Document

        #region Constructors

        public ParagraphNumberViewModel()
        {
            // Assigning through the property, not the field, builds the first sample. It also
            // writes the same value back to ParagraphNumbersCsc.
            SelectedParagraphNumberingType = UserSettings.CurrentSettings.ParagraphNumbersCsc
                ? ParagraphNumberingType.Csc
                : ParagraphNumberingType.Csi;

            // Labels use the same saved setting as the sample, so both appear in the same
            // language.
            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }
        }

        void DisplayEnglish()
        {
            Title = "Zalvedor Paragraph Numbers Macro";
            Description = "Select the desired paragraph numbering format for the specification sections:";
            CscFormatText = "CSC (Canadian) Format";
            CsiFormatText = "CSI (American) Format";
            CancelText = "Cancel";
        }

        void DisplayFrench()
        {
            Title = "Macro Numérotation des paragraphes - Zalvedor";
            Description = "Sélectionner le format de numérotation des paragraphes pour les sections du devis:";
            CscFormatText = "Format DCC (canadien)";
            CsiFormatText = "Format CSI (américain)";
            CancelText = "Annuler";
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string str)
        {
            // The handler is copied to a local first, so one removed on another thread between the
            // check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(str));
        }

        #endregion INotifyPropertyChanged
    }
}
