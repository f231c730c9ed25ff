/*
 * Backs a WPF dialog for configuring document headers and footers. Each bindable property either
 * holds screen state (labels, visibility, a font preview) or passes through to a
 * HeaderFooterModel, and most model-backed setters rebuild the model's FlowDocument preview
 * straight away. The constructor fills English or French labels and pick lists. Setup must then be
 * called to load the saved layout, options and footer choices from UserSettings.CurrentSettings,
 * and Save writes them back. Fonts are kept in the settings as Word interop fonts, edited through
 * a Windows Forms FontDialog and turned into WPF family, size, style, weight and decorations for
 * the preview. A final builder method reads the active Word document's Title and Keywords and
 * packs every choice into a HeaderFooter object.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Ixmevik.Enumerations;
using Ixmevik.Models;
using Ixmevik.Settings;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using HeaderFooter = Ixmevik.Headers.HeaderFooter;

namespace Ixmevik.ViewModels
{
    using SerializableFont = Ixmevik.Formatting.SerializableFont;

    /// <summary>
    /// Change notices are raised by literal property name through RaisePropertyChanged. Renaming a
    /// property therefore means editing its string as well, or the bound controls stop updating
    /// without any error.
    /// </summary>
    internal class HeaderFooterViewModel : INotifyPropertyChanged
    {
        //
        // members
        //
        private readonly HeaderFooterModel _model = new HeaderFooterModel();
        /// <summary>
        /// Split position for long strings. Its setter re-splits the sample sentence, Save stores
        /// it as HeaderSplitCount, and the builder passes it to the HeaderFooter constructor.
        /// </summary>
        private int _nSplitValue;
        /// <summary>
        /// This and the next seven fields describe the font preview for the selected project line
        /// and the selected section item. Only the two Refresh...FontPreview methods fill them,
        /// each from a Word font.
        /// </summary>
        private FontFamily _fontFamilyProjectInformation;
        private double _dblProjectInformationFontSize;
        private FontStyle _fontStyleProjectInformation;
        private FontWeight _fontWeightProjectInformation;
        private FontFamily _fontFamilySectionInformation;
        private double _dblSectionInformationFontSize;
        private FontStyle _fontStyleSectionInformation;
        private FontWeight _fontWeightSectionInformation;
        /// <summary>
        /// Current layout. The CurrentHeader setter rebuilds the preview from it and recomputes the
        /// option visibilities. RefreshPreviewDocument switches on this field directly.
        /// </summary>
        private HeaderType _headerType;
        /// <summary>
        /// Summary text such as "Name, 12, bold" shown beside each font preview; the preview
        /// methods build it.
        /// </summary>
        private string _strProjectInformationFontTextValue;
        private string _strSectionInformationFontTextValue;
        /// <summary>
        /// Label of the project font item picked in the combo box. Only its last character is used,
        /// to choose which of the four project fonts is shown or edited.
        /// </summary>
        private string _strSelectedProjectInformationFont;
        /// <summary>
        /// Label of the picked section font item. The setter and the font dialog match it, in
        /// English or French, against four fixed labels.
        /// </summary>
        private string _strSelectedSectionInformationFont;
        /// <summary>
        /// Both decoration collections start empty. A font refresh clears the current one and then
        /// replaces it with a newly built collection.
        /// </summary>
        private TextDecorationCollection _textDecorationCollectionProjectInformation = new TextDecorationCollection();
        private TextDecorationCollection _textDecorationCollectionSectionInformation = new TextDecorationCollection();
        /// <summary>
        /// Shared by PrintingTypeSimplex and PrintingTypeDuplex, so both properties return the same
        /// value at any moment.
        /// </summary>
        private TwoSidedPrintingType _twoSidedPrintingType;
        /// <summary>
        /// The visibility fields from here on are driven by CurrentHeader, IncludeFooterIsSelected,
        /// UseSameFontForAllSelected, AlwaysShowThirdLineProjectOnLastLine and the three footer
        /// selections.
        /// </summary>
        private Visibility _visibilityFooterRightText;
        private Visibility _visibilityFooterCenterText;
        private Visibility _visibilityFooterLeftText;
        private Visibility _visibilityFooterTextboxes;
        private Visibility _visibilityProjectInformationFontCombobox;
        private Visibility _visibilityLayoutStyleCheckboxes;
        private Visibility _visibilitySectionInformationFonts;
        private Visibility _visibilityShowAddHorizontalLines;
        private Visibility _visibilityShowPageNumberOnLastLineHeader;
        private Visibility _visibilityFooterOptions;
        /// <summary>
        /// Backs AlwaysShowThirdLineLastVisibility, which shows or collapses the fourth project
        /// line's area. It is collapsed while the third line is pinned to the last line, except
        /// under Nms, where CurrentHeader keeps it visible.
        /// </summary>
        private Visibility _visibilityShowFourthLineProject;
        /// <summary>
        /// Backs CheckboxVisibilityThirdLine. It is Hidden for Nms and Visible for Csc. Switching
        /// to FooterOnly or Csi leaves it as it was.
        /// </summary>
        private Visibility _visibilityThirdLineCheckbox;

        //
        // strings
        //
        private string _strAddPage = null;
        /// <summary>
        /// Label texts bound by the view. All start null, and DisplayEnglish or DisplayFrench fills
        /// them once in the constructor.
        /// </summary>
        private string _strAddHorizontalLines = null;
        private string _strAddHorizontalLineSeparator = null;
        private string _strAsTyped = null;
        private string _strCancel = null;
        private string _strCenterText = null;
        private string _strCsiStyleFooter = null;
        private string _strCscStyleHeader = null;
        private string _strDuplex = null;
        private string _strEdit = null;
        private string _strFonts = null;
        private string _strFooter = null;
        private string _strFooters = null;
        private string _strFooterDescription = null;
        private string _strFooterOnly = null;
        private string _strIncludeFooter = null;
        private string _strInputDesiredHeader = null;
        private string _strLayoutStyle = null;
        private string _strLeftText = null;
        private string _strLowerCase = null;
        private string _strMultipleTextLines = null;
        private string _strNmsStyleHeader = null;
        private string _strPreview = null;
        private string _strProperCase = null;
        private string _strProjectDate = null;
        private string _strProjectInfoCase = null;
        private string _strProjectInformationFonts = null;
        private string _strProjectTextLineOne = null;
        private string _strProjectTextLineTwo = null;
        private string _strProjectTextLineThree = null;
        private string _strProjectTextLineFour = null;
        private string _strProjectText = null;
        private string _strQuickBrownFox = null;
        private string _strRightText = null;
        private string _strSameFontForAll = null;
        private string _strSectionInformationFonts = null;
        private string _strSectionNameCase = null;
        private string _strSelectTypeOfHeader = null;
        private string _strSettings = null;
        private string _strShowThirdLineOnLastLineText = null;
        private string _strSimplex = null;
        private string _strShowPageNumberOnLastLine = null;
        private string _strSpecPageFormat = null;
        private string _strSplitLongCharacters = null;
        private string _strTitle = null;
        private string _strTwoSidedPrinting = null;
        private string _strUpperCase = null;
        private string _strUseSectionPrefix = null;

        /// <summary>
        /// Choices for each footer position combo box. English has six entries and French has four,
        /// the French list having no spec name or spec number tokens. Picking a bracketed token or
        /// None/Aucun hides the matching text box; picking Text/Texte shows it.
        /// </summary>
        public ObservableCollection<string> FooterEscapeTypes { get; set; }

        /// <summary>
        /// "Proj. 1" to "Proj. 4" in both languages. Only the final digit is read when an entry is
        /// selected.
        /// </summary>
        public ObservableCollection<string> ProjectInformationFonts { get; set; }

        /// <summary>
        /// Section font targets, labelled in the current language. The selection setter and the
        /// section font dialog accept the labels of either language.
        /// </summary>
        public ObservableCollection<string> SectionInformationFonts { get; set; }

        /// <summary>
        /// Collapsed only for Csi, whose footer has no free-text boxes, and Visible for every other
        /// layout, as set by CurrentHeader.
        /// </summary>
        public Visibility FooterTextboxesVisibility
        {
            get { return _visibilityFooterTextboxes; }
            set
            {
                _visibilityFooterTextboxes = value;
                RaisePropertyChanged("FooterTextboxesVisibility");
            }
        }

        /// <summary>
        /// Hidden while the right footer holds a token or None/Aucun and Visible once free text is
        /// chosen. Only SelectedFooterRightText sets it.
        /// </summary>
        public Visibility FooterRightTextboxVisibility
        {
            get { return _visibilityFooterRightText; }
            set
            {
                _visibilityFooterRightText = value;
                RaisePropertyChanged("FooterRightTextboxVisibility");
            }
        }

        /// <summary>
        /// Same rule for the centre footer box, which SelectedFooterCenterText drives.
        /// </summary>
        public Visibility FooterCenterTextboxVisibility
        {
            get { return _visibilityFooterCenterText; }
            set
            {
                _visibilityFooterCenterText = value;
                RaisePropertyChanged("FooterCenterTextboxVisibility");
            }
        }

        /// <summary>
        /// Same rule for the left footer box, which SelectedFooterLeftText drives.
        /// </summary>
        public Visibility FooterLeftTextboxVisibility
        {
            get { return _visibilityFooterLeftText; }
            set
            {
                _visibilityFooterLeftText = value;
                RaisePropertyChanged("FooterLeftTextboxVisibility");
            }
        }

        /// <summary>
        /// Visible only for the Nms and Csc layouts. For the footer layouts it is Hidden, so the
        /// option keeps its place in the layout.
        /// </summary>
        public Visibility AddHorizontalLinesVisibility
        {
            get { return _visibilityShowAddHorizontalLines; }
            set
            {
                _visibilityShowAddHorizontalLines = value;
                RaisePropertyChanged("AddHorizontalLinesVisibility");
            }
        }

        /// <summary>
        /// Changing the layout raises the notice first, then rebuilds the preview, then recomputes
        /// the dependent visibilities. Each of those visibility setters raises its own notice.
        /// </summary>
        public HeaderType CurrentHeader
        {
            get { return _headerType; }
            set
            {
                _headerType = value;
                RaisePropertyChanged("CurrentHeader");
                // Runs before the visibility updates so the preview already matches the new
                // layout. It reads _headerType, which was just assigned.
                RefreshPreviewDocument();

                // The two footer layouts drop the layout checkboxes and always show the footer
                // options, whatever IncludeFooterIsSelected holds. Csi also collapses the three
                // free-text boxes, while FooterOnly keeps them.
                if (_headerType == HeaderType.FooterOnly || _headerType == HeaderType.Csi)
                {
                    LayoutStyleCheckboxesVisible = Visibility.Collapsed;
                    FooterOptionsVisible = Visibility.Visible;
                    FooterTextboxesVisibility = _headerType == HeaderType.Csi ? Visibility.Collapsed : Visibility.Visible;
                }
                else
                {
                    FooterTextboxesVisibility = Visibility.Visible;
                    LayoutStyleCheckboxesVisible = Visibility.Visible;
                    // For header layouts, the footer block follows the Include Footer box. Hidden
                    // keeps its space in the WPF layout, whereas the IncludeFooterIsSelected
                    // setter uses Collapsed for the same off state.
                    FooterOptionsVisible = IncludeFooterIsSelected ? Visibility.Visible : Visibility.Hidden;

                    // Nms hides the pin-third-line checkbox and always shows the fourth-line area.
                    // Csc shows the checkbox and collapses the fourth-line area while the third
                    // line is pinned.
                    if (_headerType == HeaderType.Nms)
                    {
                        CheckboxVisibilityThirdLine = Visibility.Hidden;
                        AlwaysShowThirdLineLastVisibility = Visibility.Visible;
                    }
                    else
                    {
                        CheckboxVisibilityThirdLine = Visibility.Visible;
                        AlwaysShowThirdLineLastVisibility = AlwaysShowThirdLineProjectOnLastLine ? Visibility.Collapsed : Visibility.Visible;
                    }
                }


                // Example: switching from Csc to Nms hides the page-number option and leaves the
                // horizontal-lines option visible. FooterOnly and Csi hide both.
                ShowPageNumberOnLastLineVisibility = _headerType == HeaderType.Csc ? Visibility.Visible : Visibility.Hidden;
                AddHorizontalLinesVisibility = _headerType == HeaderType.Nms || _headerType == HeaderType.Csc ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Family of the project font preview, built from the Word font's name.
        /// </summary>
        public FontFamily ProjectInformationFontFamily
        {
            get { return _fontFamilyProjectInformation; }
            set
            {
                _fontFamilyProjectInformation = value;
                RaisePropertyChanged("ProjectInformationFontFamily");
            }
        }

        public FontFamily SectionInformationFontFamily
        {
            get { return _fontFamilySectionInformation; }
            set
            {
                _fontFamilySectionInformation = value;
                RaisePropertyChanged("SectionInformationFontFamily");
            }
        }

        /// <summary>
        /// Stored in WPF device-independent units, already converted from points. For example, 12
        /// pt arrives here as 16.
        /// </summary>
        public double ProjectInformationFontSize
        {
            get { return _dblProjectInformationFontSize; }
            set
            {
                _dblProjectInformationFontSize = value;
                RaisePropertyChanged("ProjectInformationFontSize");
            }
        }

        /// <summary>
        /// Section counterpart of ProjectInformationFontSize, converted the same way.
        /// </summary>
        public double SectionInformationFontSize
        {
            get { return _dblSectionInformationFontSize; }
            set
            {
                _dblSectionInformationFontSize = value;
                RaisePropertyChanged("SectionInformationFontSize");
            }
        }

        /// <summary>
        /// Italic only when the Word font's Italic flag is exactly -1; otherwise Normal.
        /// </summary>
        public FontStyle ProjectInformationFontStyle
        {
            get { return _fontStyleProjectInformation; }
            set
            {
                _fontStyleProjectInformation = value;
                RaisePropertyChanged("ProjectInformationFontStyle");
            }
        }

        public FontStyle SectionInformationFontStyle
        {
            get { return _fontStyleSectionInformation; }
            set
            {
                _fontStyleSectionInformation = value;
                RaisePropertyChanged("SectionInformationFontStyle");
            }
        }

        /// <summary>
        /// Holds underline and strikethrough for the project preview. The preview method assigns a
        /// fresh collection after clearing the old one.
        /// </summary>
        public TextDecorationCollection ProjectInformationTextDecorationCollection
        {
            get { return _textDecorationCollectionProjectInformation; }
            set
            {
                _textDecorationCollectionProjectInformation = value;
                RaisePropertyChanged("ProjectInformationTextDecorationCollection");
            }
        }

        public TextDecorationCollection SectionInformationTextDecorationCollection
        {
            get { return _textDecorationCollectionSectionInformation; }
            set
            {
                _textDecorationCollectionSectionInformation = value;
                RaisePropertyChanged("SectionInformationTextDecorationCollection");
            }
        }

        /// <summary>
        /// Text such as "Name, 12, bold, italic". The preview method composes it, and the
        /// translated words come from Common.RetrieveTranslatedString.
        /// </summary>
        public string ProjectInformationFontTextValue
        {
            get { return _strProjectInformationFontTextValue; }
            set
            {
                _strProjectInformationFontTextValue = value;
                RaisePropertyChanged("ProjectInformationFontTextValue");
            }
        }

        public string SectionInformationFontTextValue
        {
            get { return _strSectionInformationFontTextValue; }
            set
            {
                _strSectionInformationFontTextValue = value;
                RaisePropertyChanged("SectionInformationFontTextValue");
            }
        }

        /// <summary>
        /// Bold only when the Word font's Bold flag is exactly -1; otherwise Normal.
        /// </summary>
        public FontWeight ProjectInformationFontWeight
        {
            get { return _fontWeightProjectInformation; }
            set
            {
                _fontWeightProjectInformation = value;
                RaisePropertyChanged("ProjectInformationFontWeight");
            }
        }

        public FontWeight SectionInformationFontWeight
        {
            get { return _fontWeightSectionInformation; }
            set
            {
                _fontWeightSectionInformation = value;
                RaisePropertyChanged("SectionInformationFontWeight");
            }
        }

        /// <summary>
        /// Set both by CurrentHeader and by IncludeFooterIsSelected. The first uses Hidden for the
        /// off state and the second uses Collapsed.
        /// </summary>
        public Visibility FooterOptionsVisible
        {
            get { return _visibilityFooterOptions; }
            set
            {
                _visibilityFooterOptions = value;
                RaisePropertyChanged("FooterOptionsVisible");
            }
        }

        /// <summary>
        /// Shows the option that pins the third project line to the last line.
        /// </summary>
        public Visibility CheckboxVisibilityThirdLine
        {
            get { return _visibilityThirdLineCheckbox; }
            set
            {
                _visibilityThirdLineCheckbox = value;
                RaisePropertyChanged("CheckboxVisibilityThirdLine");
            }
        }


        /// <summary>
        /// Collapsed for FooterOnly and Csi and Visible for the header layouts.
        /// </summary>
        public Visibility LayoutStyleCheckboxesVisible
        {
            get { return _visibilityLayoutStyleCheckboxes; }
            set
            {
                _visibilityLayoutStyleCheckboxes = value;
                RaisePropertyChanged("LayoutStyleCheckboxesVisible");
            }
        }

        /// <summary>
        /// Despite the third-line wording, this governs the fourth project line's area (see
        /// _visibilityShowFourthLineProject).
        /// </summary>
        public Visibility AlwaysShowThirdLineLastVisibility
        {
            get { return _visibilityShowFourthLineProject; }
            set
            {
                _visibilityShowFourthLineProject = value;
                RaisePropertyChanged("AlwaysShowThirdLineLastVisibility");
            }
        }

        /// <summary>
        /// Writes HeaderSimplex to the settings at once, not only on Save. Choosing Simplex also
        /// sets PrintingTypeDuplex to Simplex so both bound controls get a notice, and the echo
        /// stops there because the duplex setter echoes back only Duplex. Example: Simplex gives
        /// field Simplex, HeaderSimplex true, and notices for both property names.
        /// </summary>
        public TwoSidedPrintingType PrintingTypeSimplex
        {
            get { return _twoSidedPrintingType; }
            set
            {
                _twoSidedPrintingType = value;
                UserSettings.CurrentSettings.HeaderSimplex = _twoSidedPrintingType == TwoSidedPrintingType.Simplex ? true : false;
                RaisePropertyChanged("PrintingTypeSimplex");
                if (_twoSidedPrintingType == TwoSidedPrintingType.Simplex)
                {
                    PrintingTypeDuplex = TwoSidedPrintingType.Simplex;
                }
            }
        }

        /// <summary>
        /// Mirror of PrintingTypeSimplex over the same field. Duplex is echoed into
        /// PrintingTypeSimplex, whose setter then stops because it echoes only Simplex, so the pair
        /// never goes more than one step deep.
        /// </summary>
        public TwoSidedPrintingType PrintingTypeDuplex
        {
            get { return _twoSidedPrintingType; }
            set
            {
                _twoSidedPrintingType = value;
                UserSettings.CurrentSettings.HeaderSimplex = _twoSidedPrintingType == TwoSidedPrintingType.Simplex ? true : false;
                RaisePropertyChanged("PrintingTypeDuplex");
                if (_twoSidedPrintingType == TwoSidedPrintingType.Duplex)
                {
                    PrintingTypeSimplex = TwoSidedPrintingType.Duplex;
                }
            }
        }

        /// <summary>
        /// Collapsed while one font serves every item, because the project font dialog then edits
        /// only project line one.
        /// </summary>
        public Visibility ProjectInformationFontComboboxVisibility
        {
            get { return _visibilityProjectInformationFontCombobox; }
            set
            {
                _visibilityProjectInformationFontCombobox = value;
                RaisePropertyChanged("ProjectInformationFontComboboxVisibility");
            }
        }

        /// <summary>
        /// Hidden while one font serves every item, because the section fonts are then copies of
        /// project line one.
        /// </summary>
        public Visibility SectionInformationFontsVisibility
        {
            get { return _visibilitySectionInformationFonts; }
            set
            {
                _visibilitySectionInformationFonts = value;
                RaisePropertyChanged("SectionInformationFontsVisibility");
            }
        }

        /// <summary>
        /// Kept in the model and saved as ArticlesTextCaseType. Setting it rebuilds the preview
        /// but, unlike ProjectInfoCase, rewrites no text in the boxes.
        /// </summary>
        public TextCaseType SectionNameCase
        {
            get { return _model.SectionNameCase; }
            set
            {
                _model.SectionNameCase = value;
                RaisePropertyChanged("SectionNameCase");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Visible only for Csc and Hidden for the other layouts, as set by CurrentHeader.
        /// </summary>
        public Visibility ShowPageNumberOnLastLineVisibility
        {
            get { return _visibilityShowPageNumberOnLastLineHeader; }
            set
            {
                _visibilityShowPageNumberOnLastLineHeader = value;
                RaisePropertyChanged("ShowPageNumberOnLastLineVisibility");
            }
        }

        /// <summary>
        /// Saved as HeaderAddHorizontalLines and passed to HeaderFooter.ShowHeaderLines. Each
        /// change rebuilds the preview.
        /// </summary>
        public bool AddHorizontalLinesIsSelected
        {
            get { return _model.AddHeaderHorizontalLines; }
            set
            {
                _model.AddHeaderHorizontalLines = value;
                RaisePropertyChanged("AddHorizontalLinesIsSelected");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// The page-X-of-Y option. It is saved as HeaderAddPageXofY and passed on as ShowPages.
        /// </summary>
        public bool AddPageIsSelected
        {
            get { return _model.AddPageXofY; }
            set
            {
                _model.AddPageXofY = value;
                RaisePropertyChanged("AddPageIsSelected");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Text box binding for the centre footer. It shares _model.FooterTextCenter with
        /// SelectedFooterCenterText, so the combo box and the box read the same string.
        /// </summary>
        public string FooterCenterValue
        {
            get { return _model.FooterTextCenter; }
            set
            {
                // None and Aucun, in any letter case, are stored as empty text, so a saved "None"
                // loads here as "". Unlike most setters, the preview is rebuilt before the notice
                // is raised.
                if (value.Equals("none", StringComparison.OrdinalIgnoreCase) || value.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    value = string.Empty;
                }
                _model.FooterTextCenter = value;
                RefreshPreviewDocument();
                RaisePropertyChanged("FooterCenterValue");
            }
        }

        /// <summary>
        /// Footer separator line option. It is saved as HeaderAddFooterLineSeparator and passed on
        /// as ShowFooterSeparator.
        /// </summary>
        public bool FooterHorizontalLineSeparatorIsSelected
        {
            get { return _model.AddFooterHorizontalLineSeparator; }
            set
            {
                _model.AddFooterHorizontalLineSeparator = value;
                RaisePropertyChanged("FooterHorizontalLineSeparatorIsSelected");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Left-footer twin of FooterCenterValue. It clears None/Aucun the same way and shares
        /// _model.FooterTextLeft with SelectedFooterLeftText.
        /// </summary>
        public string FooterLeftValue
        {
            get { return _model.FooterTextLeft; }
            set
            {
                if (value.Equals("none", StringComparison.OrdinalIgnoreCase) || value.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    value = string.Empty;
                }
                _model.FooterTextLeft = value;
                RefreshPreviewDocument();
                RaisePropertyChanged("FooterLeftValue");
            }
        }

        /// <summary>
        /// Right-footer twin of FooterCenterValue, sharing _model.FooterTextRight with
        /// SelectedFooterRightText.
        /// </summary>
        public string FooterRightValue
        {
            get { return _model.FooterTextRight; }
            set
            {
                if (value.Equals("none", StringComparison.OrdinalIgnoreCase) || value.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    value = string.Empty;
                }
                _model.FooterTextRight = value;
                RefreshPreviewDocument();
                RaisePropertyChanged("FooterRightValue");
            }
        }

        /// <summary>
        /// The preview is rebuilt because Csc and Nms previews add the footer only while this flag
        /// is set. The footer layouts build their footer regardless of it.
        /// </summary>
        public bool IncludeFooterIsSelected
        {
            get { return _model.IncludeFooter; }
            set
            {
                _model.IncludeFooter = value;
                RaisePropertyChanged("IncludeFooterIsSelected");

                // Footer options stay visible for FooterOnly and Csi even when unchecked. For
                // header layouts they collapse when it is off.
                FooterOptionsVisible = _model.IncludeFooter || CurrentHeader == HeaderType.FooterOnly || CurrentHeader == HeaderType.Csi ? Visibility.Visible : Visibility.Collapsed;
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Read-only. Returns whatever FlowDocument the model holds after its latest Create...
        /// call.
        /// </summary>
        public FlowDocument DocumentPreview
        {
            get { return _model.DocumentPreview; }
        }

        /// <summary>
        /// Unlike the project lines, a date change raises its notice but does not rebuild the
        /// preview.
        /// </summary>
        public string ProjectDateValue
        {
            get { return _model.ProjectTextDate; }
            set
            {
                _model.ProjectTextDate = value;
                RaisePropertyChanged("ProjectDateValue");
            }
        }

        /// <summary>
        /// Choosing a case rewrites the four project lines in place before the notice, so the text
        /// boxes show converted text and the original casing is not kept. AsTyped leaves the lines
        /// unchanged.
        /// </summary>
        public TextCaseType ProjectInfoCase
        {
            get { return _model.ProjectInfoCase; }
            set
            {
                _model.ProjectInfoCase = value;
                UpdateProjectCase();
                RaisePropertyChanged("ProjectInfoCase");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Each project line setter stores into the model and rebuilds the preview.
        /// UpdateProjectCase also writes through these four setters.
        /// </summary>
        public string ProjectTextValueLineOneText
        {
            get { return _model.ProjectTextFirstLine; }
            set
            {
                _model.ProjectTextFirstLine = value;
                RaisePropertyChanged("ProjectTextValueLineOneText");
                RefreshPreviewDocument();
            }
        }

        public string ProjectTextValueLineTwoText
        {
            get { return _model.ProjectTextSecondLine; }
            set
            {
                _model.ProjectTextSecondLine = value;
                RaisePropertyChanged("ProjectTextValueLineTwoText");
                RefreshPreviewDocument();
            }
        }

        public string ProjectTextValueLineThreeText
        {
            get { return _model.ProjectTextThirdLine; }
            set
            {
                _model.ProjectTextThirdLine = value;
                RaisePropertyChanged("ProjectTextValueLineThreeText");
                RefreshPreviewDocument();
            }
        }

        public string ProjectTextValueLineFourText
        {
            get { return _model.ProjectTextFourthLine; }
            set
            {
                _model.ProjectTextFourthLine = value;
                RaisePropertyChanged("ProjectTextValueLineFourText");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Combo box binding for the centre footer. A token ([date], [filename], [Nom de fichier],
        /// [SpecName], [SpecNumber]) or None/Aucun is stored as given and hides the text box. Any
        /// other value is taken as free text. The model briefly holds the Text/Texte placeholder
        /// while the notice is raised, so anything reading the property during that notice sees the
        /// placeholder entry.
        /// </summary>
        public string SelectedFooterCenterText
        {
            get { return _model.FooterTextCenter; }
            set
            {
                // Token path, with an early return. Matching ignores case: "[Date]" matches
                // "[date]" and is stored with its own casing.
                if (value.Equals("[date]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("Aucun", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("None", StringComparison.OrdinalIgnoreCase) || 
                    value.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextCenter = value;
                    FooterCenterTextboxVisibility = Visibility.Hidden;
                    RaisePropertyChanged("SelectedFooterCenterText");
                    RefreshPreviewDocument();
                    return;
                }

                // Leaving a token for free text raises the placeholder, then sets
                // FooterCenterValue to empty, which clears the model and rebuilds the preview. The
                // incoming value is not stored on this path. Example: going from "[Date]" to
                // "Text" leaves the model at "".
                if (_model.FooterTextCenter.Equals("[date]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextCenter.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextCenter.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextCenter.Equals("Aucun", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextCenter.Equals("None", StringComparison.OrdinalIgnoreCase) || 
                    _model.FooterTextCenter.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextCenter.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextCenter = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";
                    RaisePropertyChanged("SelectedFooterCenterText");
                    FooterCenterValue = string.Empty;
                }
                else
                {
                    // Already on free text: the placeholder is raised, then the incoming value is
                    // written back. A typed "Phase 2" therefore stays in the model while the combo
                    // box reads Text.
                    _model.FooterTextCenter = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";
                    RaisePropertyChanged("SelectedFooterCenterText");
                    _model.FooterTextCenter = value;
                }

                // Both free-text paths end with the text box shown and the preview rebuilt.
                FooterCenterTextboxVisibility = Visibility.Visible;
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Left-footer twin of SelectedFooterCenterText. It has the same token list and the same
        /// placeholder steps, and it works on _model.FooterTextLeft and
        /// FooterLeftTextboxVisibility.
        /// </summary>
        public string SelectedFooterLeftText
        {
            get { return _model.FooterTextLeft; }
            set
            {
                if (value.Equals("[date]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase)||
                    value.Equals("Aucun", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("None", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextLeft = value;
                    FooterLeftTextboxVisibility = Visibility.Hidden;
                    RaisePropertyChanged("SelectedFooterLeftText");
                    RefreshPreviewDocument();
                    return;
                }

                // Leaving a token clears the left text through FooterLeftValue. The incoming value
                // is not stored on this path.
                if (_model.FooterTextLeft.Equals("[date]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("Aucun", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("None", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextLeft.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextLeft = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";

                    RaisePropertyChanged("SelectedFooterLeftText");
                    FooterLeftValue = string.Empty;
                }
                else
                {
                    // Already on free text: the placeholder is raised and the incoming text is
                    // then kept.
                    _model.FooterTextLeft = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";
                    RaisePropertyChanged("SelectedFooterLeftText");
                    _model.FooterTextLeft = value;
                }

                FooterLeftTextboxVisibility = Visibility.Visible;
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Right-footer twin of SelectedFooterCenterText, working on _model.FooterTextRight and
        /// FooterRightTextboxVisibility.
        /// </summary>
        public string SelectedFooterRightText
        {
            get { return _model.FooterTextRight; }
            set
            {
                if (value.Equals("[date]",  StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("None", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("Aucun", StringComparison.OrdinalIgnoreCase)||
                    value.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    value.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextRight = value;
                    FooterRightTextboxVisibility = Visibility.Hidden;
                    RaisePropertyChanged("SelectedFooterRightText");
                    RefreshPreviewDocument();
                    return;
                }

                // Leaving a token clears the right text through FooterRightValue. The incoming
                // value is not stored on this path.
                if (_model.FooterTextRight.Equals("[date]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("[filename]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("None", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("Aucun", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("[SpecName]", StringComparison.OrdinalIgnoreCase) ||
                    _model.FooterTextRight.Equals("[SpecNumber]", StringComparison.OrdinalIgnoreCase))
                {
                    _model.FooterTextRight = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";
                    RaisePropertyChanged("SelectedFooterRightText");
                    FooterRightValue = string.Empty;
                }
                else
                {
                    // Already on free text: the placeholder is raised and the incoming text is
                    // then kept.
                    _model.FooterTextRight = UserSettings.CurrentSettings.MainLanguageEnglish ? "Text" : "Texte";
                    RaisePropertyChanged("SelectedFooterRightText");
                    _model.FooterTextRight = value;
                }

                FooterRightTextboxVisibility = Visibility.Visible;
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Only the last character matters: "Proj. 3" ends in 3 and refreshes the preview from
        /// HeaderProjectThree. A label ending in anything other than 1 to 4 is stored with no
        /// preview change.
        /// </summary>
        public string SelectedProjectInformationFont
        {
            get { return _strSelectedProjectInformationFont; }
            set
            {
                _strSelectedProjectInformationFont = value;
                RaisePropertyChanged("SelectedProjectInformationFont");

                if (_strSelectedProjectInformationFont.EndsWith("1"))
                {
                    RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectOne.Font);
                    return;
                }

                if (_strSelectedProjectInformationFont.EndsWith("2"))
                {
                    RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectTwo.Font);
                    return;
                }

                if (_strSelectedProjectInformationFont.EndsWith("3"))
                {
                    RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectThree.Font);
                    return;
                }

                if (_strSelectedProjectInformationFont.EndsWith("4"))
                {
                    RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectFour.Font);
                }
            }
        }

        /// <summary>
        /// Null or empty is ignored and the previous choice is kept. The label is matched in either
        /// language, so "Page #" and "Numéro de page" both show HeaderPageNumber. An unmatched
        /// label is stored without a preview change.
        /// </summary>
        public string SelectedSectionInformationFont
        {
            get { return _strSelectedSectionInformationFont; }
            set
            {
                if (string.IsNullOrEmpty(value)) return;

                _strSelectedSectionInformationFont = value;
                RaisePropertyChanged("SelectedSectionInformationFont");
                
                if (_strSelectedSectionInformationFont.Equals("Section #", 
                    StringComparison.OrdinalIgnoreCase) ||  _strSelectedSectionInformationFont.Equals("Numéro de section", 
                    StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionNumber.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Section Name", 
                    StringComparison.OrdinalIgnoreCase) || _strSelectedSectionInformationFont.Equals("Nom de section", 
                    StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionName.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Page #", 
                    StringComparison.OrdinalIgnoreCase) || _strSelectedSectionInformationFont.Equals("Numéro de page", 
                    StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderPageNumber.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Footer Text", 
                    StringComparison.OrdinalIgnoreCase) || _strSelectedSectionInformationFont.Equals("Pied de page", 
                    StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderFooterText.Font);
                }
            }
        }

        /// <summary>
        /// Saved as ShowPageNumberOnLastLine and passed to HeaderFooter. Changing it does not
        /// rebuild the preview.
        /// </summary>
        public bool ShowPageNumberOnLastLineIsSelected
        {
            get { return _model.ShowPageNumberLastLineInHeader; }
            set
            {
                _model.ShowPageNumberLastLineInHeader = value;
                RaisePropertyChanged("ShowPageNumberOnLastLineIsSelected");
            }
        }

        /// <summary>
        /// Turning this on hides the section font controls, collapses the project font combo box,
        /// and copies project line one's font onto the other three project lines and the four
        /// section items. Turning it off only brings the controls back; fonts already copied stay
        /// copied.
        /// </summary>
        public bool UseSameFontForAllSelected
        {
            get { return _model.UseSameFontForAll; }
            set
            {
                _model.UseSameFontForAll = value;
                RaisePropertyChanged("UseSameFontForAllSelected");
                SectionInformationFontsVisibility = _model.UseSameFontForAll ? Visibility.Hidden : Visibility.Visible;
                ProjectInformationFontComboboxVisibility = _model.UseSameFontForAll ? Visibility.Collapsed : Visibility.Visible;
                // Set through the property rather than the field, so the project preview refreshes
                // to line one's font whichever way the flag moved.
                SelectedProjectInformationFont = "Proj. 1";

                if (_model.UseSameFontForAll)
                {
                    SetAllFontsToProjectOneFont();
                }
            }
        }

        /// <summary>
        /// Overwrites seven settings fonts with HeaderProjectOne's values, leaving the source
        /// unchanged. Both the load path and the project font dialog call it while one font serves
        /// all.
        /// </summary>
        private void SetAllFontsToProjectOneFont()
        {
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderProjectTwo);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderProjectThree);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderProjectFour);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderSectionNumber);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderSectionName);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderPageNumber);
            CopyFont(UserSettings.CurrentSettings.HeaderProjectOne, UserSettings.CurrentSettings.HeaderFooterText);
        }

        /// <summary>
        /// Assigns the formatting value by value, so fontTo keeps its own instance and later edits
        /// to fontFrom do not carry over. A SerializableFont property not listed here is not
        /// copied.
        /// </summary>
        private void CopyFont(SerializableFont fontFrom, SerializableFont fontTo)
        {
            fontTo.AllCaps = fontFrom.AllCaps;
            fontTo.Animation = fontFrom.Animation;
            fontTo.Bold = fontFrom.Bold;
            fontTo.BoldBi = fontFrom.BoldBi;
            fontTo.Color = fontFrom.Color;
            fontTo.DiacriticColor = fontFrom.DiacriticColor;
            fontTo.DoubleStrikeThrough = fontFrom.DoubleStrikeThrough;
            fontTo.Emboss = fontFrom.Emboss;
            fontTo.EmphasisMark = fontFrom.EmphasisMark;
            fontTo.Engrave = fontFrom.Engrave;
            fontTo.Hidden = fontFrom.Hidden;
            fontTo.Italic = fontFrom.Italic;
            fontTo.ItalicBi = fontFrom.ItalicBi;
            fontTo.Kerning = fontFrom.Kerning;
            fontTo.Name = fontFrom.Name;
            fontTo.Outline = fontFrom.Outline;
            fontTo.Scaling = fontFrom.Scaling;
            fontTo.Shadow = fontFrom.Shadow;
            fontTo.SmallCaps = fontFrom.SmallCaps;
            fontTo.StrikeThrough = fontFrom.StrikeThrough;
            fontTo.Subscript = fontFrom.Subscript;
            fontTo.Superscript = fontFrom.Superscript;
            fontTo.UnderlineColor = fontFrom.UnderlineColor;
            fontTo.Spacing = fontFrom.Spacing;
            fontTo.Position = fontFrom.Position;
            fontTo.FontSize = fontFrom.FontSize;
            fontTo.Underline = fontFrom.Underline;
        }

        /// <summary>
        /// Passed both to the HeaderFooter constructor and to its UseSection property, and saved as
        /// HeaderUseSectionPrefix.
        /// </summary>
        public bool UseSectionWordPrefixIsSelected
        {
            get { return _model.UseSectionWordPrefix; }
            set
            {
                _model.UseSectionWordPrefix = value;
                RaisePropertyChanged("UseSectionWordPrefixIsSelected");
                RefreshPreviewDocument();
            }
        }

        /// <summary>
        /// Pinning the third line clears line four through its property, which rebuilds the
        /// preview, and collapses the line-four area. Unpinning shows the area again but does not
        /// bring back the cleared text.
        /// </summary>
        public bool AlwaysShowThirdLineProjectOnLastLine
        {
            get { return _model.AlwaysShowThirdLineProjectOnLastLine; }
            set
            {
                _model.AlwaysShowThirdLineProjectOnLastLine = value;
                RaisePropertyChanged("AlwaysShowThirdLineProjectOnLastLine");

                if (_model.AlwaysShowThirdLineProjectOnLastLine)
                {
                    ProjectTextValueLineFourText = string.Empty;
                }

                AlwaysShowThirdLineLastVisibility = _model.AlwaysShowThirdLineProjectOnLastLine ? Visibility.Collapsed : Visibility.Visible;
  
                RefreshPreviewDocument();
            }

        }


        /// <summary>
        /// Raised by every bindable setter through RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers before raising. While the constructor runs, no handler can be
        /// attached yet, so the label setters called from there raise nothing.
        /// </summary>
        private void RaisePropertyChanged(string str)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(str));
            }
        }

        //
        // constructor
        //
        public HeaderFooterViewModel()
        {
            // The collections must exist before DisplayEnglish or DisplayFrench clears and fills
            // them. The language is read once here from MainLanguageEnglish.
            FooterEscapeTypes = new ObservableCollection<string>();
            ProjectInformationFonts = new ObservableCollection<string>();
            SectionInformationFonts = new ObservableCollection<string>();

            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }
        }

        //
        // methods
        //
        public void Save()
        {
            // Layout flags are written first, then every option, into
            // UserSettings.CurrentSettings.
            SaveSelectedHeaderType();
            SaveValues();
        }

        /// <summary>
        /// Setup various values at startup
        /// </summary>
        public void Setup()
        {
            // Order matters. The model is set up first. The layout is applied next so the later
            // setters rebuild the right preview. Saved values load after that. Only then are the
            // footer selections mapped to combo box entries, which replaces the footer texts
            // SetupValues just loaded.
            _model.Setup();
            SetupSelectedHeaderType();
            SetupValues();

            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                SetupScreenEnglish();
            }
            else
            {
                SetupScreenFrench();
            }
        }

        /// <summary>
        /// With one font for all, the dialog edits HeaderProjectOne, copies it everywhere, and
        /// refreshes the section preview for whichever section item is selected. Otherwise the
        /// selected project label's last digit picks the font. Cancelling leaves the settings and
        /// previews untouched.
        /// </summary>
        public void ShowProjectInformationFontDialog()
        {
            if (_model.UseSameFontForAll)
            {
                // ShowFontDialog edits the Word font it is given. The result is stored back in the
                // settings before any preview reads it.
                Font font = UserSettings.CurrentSettings.HeaderProjectOne.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderProjectOne.Font = font;
                RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectOne.Font);
                // Copies the new font to the other seven items before the section preview reads
                // one of them.
                SetAllFontsToProjectOneFont();

                // The section preview is refreshed because the copy above changed the font shown
                // there. The same four label pairs as in SelectedSectionInformationFont are
                // matched.
                if (_strSelectedSectionInformationFont.Equals("Section #", StringComparison.OrdinalIgnoreCase) ||
                    _strSelectedSectionInformationFont.Equals("Numéro de section", StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionNumber.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Section Name", StringComparison.OrdinalIgnoreCase) ||
                    _strSelectedSectionInformationFont.Equals("Nom de section", StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionName.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Page #", StringComparison.OrdinalIgnoreCase) ||
                    _strSelectedSectionInformationFont.Equals("Numéro de page", StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderPageNumber.Font);
                    return;
                }

                if (_strSelectedSectionInformationFont.Equals("Footer Text", StringComparison.OrdinalIgnoreCase) ||
                    _strSelectedSectionInformationFont.Equals("Pied de page", StringComparison.OrdinalIgnoreCase))
                {
                    RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderFooterText.Font);
                }

                return;
            }

            // Separate fonts: only the project line named by the final digit is edited and
            // previewed.
            if (_strSelectedProjectInformationFont.EndsWith("1"))
            {
                Font font = UserSettings.CurrentSettings.HeaderProjectOne.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderProjectOne.Font = font;
                RefreshProjectInformationFontPreview(font);
                return;
            }

            if (_strSelectedProjectInformationFont.EndsWith("2"))
            {
                Font font = UserSettings.CurrentSettings.HeaderProjectTwo.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderProjectTwo.Font = font;
                RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectTwo.Font);
                return;
            }

            if (_strSelectedProjectInformationFont.EndsWith("3"))
            {
                Font font = UserSettings.CurrentSettings.HeaderProjectThree.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderProjectThree.Font = font;
                RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectThree.Font);
                return;
            }

            if (_strSelectedProjectInformationFont.EndsWith("4"))
            {
                Font font = UserSettings.CurrentSettings.HeaderProjectFour.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderProjectFour.Font = font;
                RefreshProjectInformationFontPreview(UserSettings.CurrentSettings.HeaderProjectFour.Font);
            }
        }

        /// <summary>
        /// Edits only the font of the selected section item. If the selection matches no label in
        /// either language, no dialog is shown.
        /// </summary>
        public void ShowSectionInformationFontDialog()
        {
            if (_strSelectedSectionInformationFont.Equals("Section #", StringComparison.OrdinalIgnoreCase) ||
                _strSelectedSectionInformationFont.Equals("Numéro de section", StringComparison.OrdinalIgnoreCase))
            {
                Font font = UserSettings.CurrentSettings.HeaderSectionNumber.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderSectionNumber.Font = font;
                RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionNumber.Font);
                return;
            }

            if (_strSelectedSectionInformationFont.Equals("Section Name", StringComparison.OrdinalIgnoreCase) ||
                _strSelectedSectionInformationFont.Equals("Nom de section", StringComparison.OrdinalIgnoreCase))
            {
                Font font = UserSettings.CurrentSettings.HeaderSectionName.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderSectionName.Font = font;
                RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderSectionName.Font);
                return;
            }

            if (_strSelectedSectionInformationFont.Equals("Page #", StringComparison.OrdinalIgnoreCase) ||
                _strSelectedSectionInformationFont.Equals("Numéro de page", StringComparison.OrdinalIgnoreCase))
            {
                Font font = UserSettings.CurrentSettings.HeaderPageNumber.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderPageNumber.Font = font;
                RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderPageNumber.Font);
                return;
            }

            if (_strSelectedSectionInformationFont.Equals("Footer Text", StringComparison.OrdinalIgnoreCase) ||
                _strSelectedSectionInformationFont.Equals("Pied de page", StringComparison.OrdinalIgnoreCase))
            {
                Font font = UserSettings.CurrentSettings.HeaderFooterText.Font;
                if (!ShowFontDialog(ref font)) return;

                UserSettings.CurrentSettings.HeaderFooterText.Font = font;
                RefreshSectionInformationFontPreview(UserSettings.CurrentSettings.HeaderFooterText.Font);
            }
        }

        /// <summary>
        /// Save header type configuration settings
        /// </summary>
        private void SaveSelectedHeaderType()
        {
            // All four flags are cleared first, so after Save at most one of them is true.
            UserSettings.CurrentSettings.HeaderNmsStyle = false;
            UserSettings.CurrentSettings.HeaderCscStyle = false;
            UserSettings.CurrentSettings.HeaderCsiStyle = false;
            UserSettings.CurrentSettings.HeaderFooterOnly = false;

            switch (CurrentHeader)
            {
                case HeaderType.Nms:
                    UserSettings.CurrentSettings.HeaderNmsStyle = true;
                    break;
                case HeaderType.Csc:
                    UserSettings.CurrentSettings.HeaderCscStyle = true;
                    break;
                case HeaderType.Csi:
                    UserSettings.CurrentSettings.HeaderCsiStyle = true;
                    break;
                case HeaderType.FooterOnly:
                    UserSettings.CurrentSettings.HeaderFooterOnly = true;
                    break;
            }
        }

        /// <summary>
        /// Setup header type configuration value at startup
        /// </summary>
        private void SetupSelectedHeaderType()
        {
            // Checked in the order Nms, Csi, FooterOnly, with Csc as the fallback. HeaderCscStyle
            // itself is never read, so settings with no flag load as Csc, and settings with both
            // Nms and Csi set load as Nms.
            if (UserSettings.CurrentSettings.HeaderNmsStyle)
            {
                CurrentHeader = HeaderType.Nms;
            }
            else if (UserSettings.CurrentSettings.HeaderCsiStyle)
            {
                CurrentHeader = HeaderType.Csi;
            }
            else if (UserSettings.CurrentSettings.HeaderFooterOnly)
            {
                CurrentHeader = HeaderType.FooterOnly;
            }
            else
            {
                CurrentHeader = HeaderType.Csc;
            }
        }

        /// <summary>
        /// Save additional settings
        /// </summary>
        private void SaveValues()
        {
            // Values are read back through the public properties, so footer texts are saved as the
            // model holds them. A token such as "[Date]" or "None" is saved literally, and free
            // text is saved as typed. ProjectInfoCase goes to PartsTextCaseType and
            // SectionNameCase to ArticlesTextCaseType.
            UserSettings.CurrentSettings.HeaderAddHorizontalLines = AddHorizontalLinesIsSelected;
            UserSettings.CurrentSettings.HeaderAddPageXofY = AddPageIsSelected;
            UserSettings.CurrentSettings.HeaderFooterLeftText = FooterLeftValue;
            UserSettings.CurrentSettings.HeaderFooterCenterText = FooterCenterValue;
            UserSettings.CurrentSettings.HeaderAddFooterLineSeparator = FooterHorizontalLineSeparatorIsSelected;
            UserSettings.CurrentSettings.HeaderFooterRightText = FooterRightValue;
            UserSettings.CurrentSettings.HeaderIncludeFooter = IncludeFooterIsSelected;
            // The same value the printing setters already wrote when the choice changed.
            UserSettings.CurrentSettings.HeaderSimplex = PrintingTypeSimplex == TwoSidedPrintingType.Simplex;
            UserSettings.CurrentSettings.HeaderProjectDate = ProjectDateValue;
            UserSettings.CurrentSettings.PartsTextCaseType = ProjectInfoCase;
            UserSettings.CurrentSettings.HeaderProjectTextLineOne = ProjectTextValueLineOneText;
            UserSettings.CurrentSettings.HeaderProjectTextLineTwo = ProjectTextValueLineTwoText;
            UserSettings.CurrentSettings.HeaderProjectTextLineThree = ProjectTextValueLineThreeText;
            UserSettings.CurrentSettings.HeaderProjectTextLineFour = ProjectTextValueLineFourText;
            UserSettings.CurrentSettings.HeaderProjectDate = ProjectDateValue;
            UserSettings.CurrentSettings.ArticlesTextCaseType = SectionNameCase;
            UserSettings.CurrentSettings.ShowPageNumberOnLastLine = ShowPageNumberOnLastLineIsSelected;
            UserSettings.CurrentSettings.HeaderSplitCount = SplitValue;
            UserSettings.CurrentSettings.HeaderSameFontForAll = UseSameFontForAllSelected;
            UserSettings.CurrentSettings.HeaderUseSectionPrefix = UseSectionWordPrefixIsSelected;
            UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine = AlwaysShowThirdLineProjectOnLastLine;
        }

        /// <summary>
        /// Setup additional values at startup
        /// </summary>
        private void SetupValues()
        {
            // Each assignment runs its setter, so the preview is rebuilt many times during loading
            // and the visibilities follow along.
            AddHorizontalLinesIsSelected = UserSettings.CurrentSettings.HeaderAddHorizontalLines;
            AddPageIsSelected = UserSettings.CurrentSettings.HeaderAddPageXofY;
            FooterLeftValue = UserSettings.CurrentSettings.HeaderFooterLeftText;
            FooterCenterValue = UserSettings.CurrentSettings.HeaderFooterCenterText;
            FooterHorizontalLineSeparatorIsSelected = UserSettings.CurrentSettings.HeaderAddFooterLineSeparator;
            FooterRightValue = UserSettings.CurrentSettings.HeaderFooterRightText;
            IncludeFooterIsSelected = UserSettings.CurrentSettings.HeaderIncludeFooter;
            // Both printing properties get the same value, and each setter echoes to the other as
            // traced at its declaration.
            PrintingTypeSimplex = UserSettings.CurrentSettings.HeaderSimplex ? TwoSidedPrintingType.Simplex : TwoSidedPrintingType.Duplex;
            PrintingTypeDuplex = UserSettings.CurrentSettings.HeaderSimplex ? TwoSidedPrintingType.Simplex : TwoSidedPrintingType.Duplex;
            ProjectDateValue = UserSettings.CurrentSettings.HeaderProjectDate;
            // The case is set before the lines load, so UpdateProjectCase acts on the lines the
            // model already holds. The saved lines assigned next are stored as saved.
            ProjectInfoCase = UserSettings.CurrentSettings.PartsTextCaseType;
            ProjectTextValueLineOneText = UserSettings.CurrentSettings.HeaderProjectTextLineOne;
            ProjectTextValueLineTwoText = UserSettings.CurrentSettings.HeaderProjectTextLineTwo;
            ProjectTextValueLineThreeText = UserSettings.CurrentSettings.HeaderProjectTextLineThree;
            ProjectTextValueLineFourText = UserSettings.CurrentSettings.HeaderProjectTextLineFour;
            SectionNameCase = UserSettings.CurrentSettings.ArticlesTextCaseType;
            // Points the project font preview at line one, whatever was shown before.
            SelectedProjectInformationFont = "Proj. 1";
            ShowPageNumberOnLastLineIsSelected = UserSettings.CurrentSettings.ShowPageNumberOnLastLine;
            SplitValue = UserSettings.CurrentSettings.HeaderSplitCount;
            // If the saved flag is on, this copies project line one's font over the other seven
            // again at load.
            UseSameFontForAllSelected = UserSettings.CurrentSettings.HeaderSameFontForAll;
            UseSectionWordPrefixIsSelected = UserSettings.CurrentSettings.HeaderUseSectionPrefix;
            // Runs after line four has loaded, so a pinned third line clears line four once more.
            AlwaysShowThirdLineProjectOnLastLine = UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine;
        }


        /// <summary>
        /// Maps each saved footer text to a French combo box entry. [date] becomes [Date], and
        /// empty or Aucun becomes Aucun, which the setter stores and for which it hides the box.
        /// Any other text goes through the Selected... setter unchanged. Example: a saved "" makes
        /// the model hold "Aucun".
        /// </summary>
        private void SetupScreenFrench()
        {
            if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterLeftText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterLeftText = "[Nom de fichier]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("Aucun", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterLeftText))
            {
                SelectedFooterLeftText = "Aucun";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterLeftText = string.Empty;
                }
                // Free text reaches the setter while the model already holds the same text from
                // SetupValues, so the placeholder is raised and the text kept. A saved English
                // token such as "[filename]" also lands here and is still treated as a token by
                // the setter.
                SelectedFooterLeftText = UserSettings.CurrentSettings.HeaderFooterLeftText;
            }

            if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterCenterText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterCenterText = "[Nom de fichier]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("Aucun", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterCenterText))
            {
                SelectedFooterCenterText = "Aucun";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterCenterText = string.Empty;
                }
                // Same free-text handling for the centre footer.
                SelectedFooterCenterText = UserSettings.CurrentSettings.HeaderFooterCenterText;
            }

            if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterRightText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterRightText = "[Nom de fichier]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("Aucun", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterRightText))
            {
                SelectedFooterRightText = "Aucun";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterRightText = string.Empty;
                }
                // Same free-text handling for the right footer.
                SelectedFooterRightText = UserSettings.CurrentSettings.HeaderFooterRightText;
            }

            // Selects the first French section item through the setter, which refreshes the
            // section font preview from HeaderSectionNumber.
            SelectedSectionInformationFont = "Numéro de section";
        }

        /// <summary>
        /// English counterpart of SetupScreenFrench. [filename] becomes [Filename], and None or
        /// empty becomes None. A saved "[Nom de fichier]" falls through to the free-text branch and
        /// the setter still treats it as a token.
        /// </summary>
        private void SetupScreenEnglish()
        {
            if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterLeftText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("[filename]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterLeftText = "[Filename]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("None", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterLeftText))
            {
                SelectedFooterLeftText = "None";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterLeftText.Equals("None", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterLeftText = string.Empty;
                }
                // Free text already sits in the model from SetupValues, so it survives the
                // placeholder step.
                SelectedFooterLeftText = UserSettings.CurrentSettings.HeaderFooterLeftText;
            }

            if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterCenterText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("[filename]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterCenterText = "[Filename]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("None", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterCenterText))
            {
                SelectedFooterCenterText = "None";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterCenterText.Equals("None", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterCenterText = string.Empty;
                }
                SelectedFooterCenterText = UserSettings.CurrentSettings.HeaderFooterCenterText;
            }

            if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("[date]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterRightText = "[Date]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("[filename]", StringComparison.OrdinalIgnoreCase))
            {
                SelectedFooterRightText = "[Filename]";
            }
            else if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("None", StringComparison.OrdinalIgnoreCase) || 
                string.IsNullOrEmpty(UserSettings.CurrentSettings.HeaderFooterRightText))
            {
                SelectedFooterRightText = "None";
            }
            else
            {
                if (UserSettings.CurrentSettings.HeaderFooterRightText.Equals("None", StringComparison.OrdinalIgnoreCase))
                {
                    UserSettings.CurrentSettings.HeaderFooterRightText = string.Empty;
                }

                SelectedFooterRightText = UserSettings.CurrentSettings.HeaderFooterRightText;
            }

            // Selects the first English section item through the setter, refreshing its preview.
            SelectedSectionInformationFont = "Section #";
        }

        /// <summary>
        /// Turns a Word font's flags into a System.Drawing style used to seed the dialog. Any
        /// nonzero Bold, Italic or StrikeThrough counts as set, and any underline other than none
        /// counts as Underline. Example: Bold -1 and Italic 0 give Regular|Bold.
        /// </summary>
        private System.Drawing.FontStyle RetrieveFontStyle(Font font)
        {
            var fontStyle = System.Drawing.FontStyle.Regular;

            if (font.Bold != 0)
            {
                fontStyle |= System.Drawing.FontStyle.Bold;
            }

            if (font.Italic != 0)
            {
                fontStyle |= System.Drawing.FontStyle.Italic;
            }

            if (font.Underline != WdUnderline.wdUnderlineNone)
            {
                fontStyle |= System.Drawing.FontStyle.Underline;
            }

            if (font.StrikeThrough != 0)
            {
                fontStyle |= System.Drawing.FontStyle.Strikeout;
            }

            return fontStyle;
        }

        /// <summary>
        /// Seeds the dialog with the font's name, point size and style. On any result except Cancel
        /// it copies the size, name and four style flags back, writing -1 for true and 0 for false
        /// as the preview methods expect. Colour and the other Word attributes are neither read nor
        /// changed. Both the drawing font and the dialog are disposed when the method returns.
        /// </summary>
        private bool ShowFontDialog(ref Font font)
        {
            using System.Drawing.Font drawingFont = new System.Drawing.Font(font.Name, font.Size, RetrieveFontStyle(font));

            using FontDialog fontDialog = new FontDialog
            {
                Font = drawingFont
            };

            // Only Cancel counts as a refusal. The font is then left untouched and the caller
            // skips storing it.
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return false;

            font.Size = fontDialog.Font.Size;
            font.Name = fontDialog.Font.Name;
            font.Bold = fontDialog.Font.Bold ? -1 : 0;
            font.Italic = fontDialog.Font.Italic ? -1 : 0;
            // The underline flag is written as -1 or 0 cast to WdUnderline, not as a named
            // underline style.
            font.Underline = (WdUnderline)(fontDialog.Font.Underline ? -1 : 0);
            font.StrikeThrough = fontDialog.Font.Strikeout ? -1 : 0;

            return true;
        }

        /// <summary>
        /// Fills every label and the three pick lists with English text. The two selections are
        /// written to their fields and announced directly, so the setters' font lookups and preview
        /// refreshes do not run during construction.
        /// </summary>
        private void DisplayEnglish()
        {
            Title = "Zalvedor Header and Footer Macro";
            SelectTypeOfHeaderText = "Select the type of header and settings you wish, then fill in the desired project information.";
            LayoutStyleText = "Layout Style";
            PreviewText = "Preview";
            SpecPageFormatText = "Spec Page Format";
            CscStyleHeaderText = "3 or 4 Line Header (CSC Style)";
            NmsStyleHeaderText = "3 Line Header (NMS Style)";
            CsiStyleFooterText = "1 Line Footer (CSI Style)";
            FooterOnlyText = "Footer Only";
            TwoSidedPrintingText = "Two-Sided Printing";
            SimplexText = "Simplex";
            DuplexText = "Duplex (Two-Sided)";
            UseSectionWordPrefixText = "Use \"Section\" Prefix";
            AddPageText = "Add \"Page X of Y\"";
            AddHorizontalLinesText = "Add Horizontal Lines";
            ShowPageNumberOnLastLineText = "Show Page # on Last Header Line";
            IncludeFooterText = "Include Footer";
            CancelText = "Cancel";
            ProjectText = "Project Text";
            InputDesiredHeaderText = "Enter the header or footer text in the following boxes, as it should appear in the sections:";
            ProjectTextLineOneText = "Line 1";
            ProjectTextLineTwoText = "Line 2";
            ProjectTextLineThreeText = "Line 3";
            ProjectTextLineFourText = "Line 4";
            ProjectDateText = "Project Date";
            SettingsText = "Settings";
            MultipleTextLinesText = "Multiple Text Lines";
            SplitLongCharactersText = "Split long character strings at position (from left):";
            QuickBrownFoxText = "The quick brown fox jumps over the lazy dog.";
            ProjectInfoCaseText = "Project Information Case";
            SectionNameCaseText = "Section Name Case";
            ProperCaseText = "Proper Case";
            UpperCaseText = "UPPER CASE";
            LowerCaseText = "lower case";
            AsTypedText = "As Typed";
            FontsText = "Fonts";
            ProjectInformationFontsText = "Project Information Font:";
            SectionInformationFontsText = "Section Information Font:";
            EditText = "Edit";
            FooterText = "Footer";
            FootersText = "Footers";
            FooterDescriptionText = "A footer line can be added to the specification, in addition to the layouts offered by CSC and NMS. Check the box above to insert a footer, and type the text to include at the left, centre and right of each footer.";
            LeftText = "Left Text";
            CenterText = "Center Text";
            RightText = "Right Text";
            AddHorizontalLineSeparatorText = "Add Horizontal Line Separator";
            UseSameFontForAllText = "Use Same Font for All";
            ShowThirdLineOnLastLineText = "Always Show 3rd Line on Last Line";
            // Cleared before filling, so calling this again does not duplicate entries.
            FooterEscapeTypes.Clear();
            FooterEscapeTypes.Add("None");
            FooterEscapeTypes.Add("Text");
            FooterEscapeTypes.Add("[Date]");
            FooterEscapeTypes.Add("[Filename]");
            FooterEscapeTypes.Add("[SpecName]");
            FooterEscapeTypes.Add("[SpecNumber]");

            ProjectInformationFonts.Clear();
            ProjectInformationFonts.Add("Proj. 1");
            ProjectInformationFonts.Add("Proj. 2");
            ProjectInformationFonts.Add("Proj. 3");
            ProjectInformationFonts.Add("Proj. 4");

            SectionInformationFonts.Clear();
            SectionInformationFonts.Add("Section #");
            SectionInformationFonts.Add("Section Name");
            SectionInformationFonts.Add("Page #");
            SectionInformationFonts.Add("Footer Text");

            // Must equal one of the labels just added, or the section font dialog finds no match.
            _strSelectedSectionInformationFont = "Section #";
            RaisePropertyChanged("SelectedSectionInformationFont");

            _strSelectedProjectInformationFont = "Proj. 1";
            RaisePropertyChanged("SelectedProjectInformationFont");
        }

        /// <summary>
        /// Translates a Word font into the section preview. Size is multiplied by 96/72. Italic and
        /// bold apply only when the flag is exactly -1. Underline applies only for single
        /// underline, and strikethrough only at -1. Example: 11.5 pt bold gives size 15.33 and text
        /// "Name, 12, bold".
        /// </summary>
        private void RefreshSectionInformationFontPreview(Font font)
        {
            SectionInformationFontFamily = new FontFamily(font.Name);
            // Example: 12 pt × 1.3333 = 16 WPF units, the size the sample text is drawn at.
            SectionInformationFontSize = (font.Size) * 1.3333333333333333; // points to pixels
            SectionInformationFontStyle = font.Italic == -1 ? FontStyles.Italic : FontStyles.Normal;
            SectionInformationFontWeight = font.Bold == -1 ? FontWeights.Bold : FontWeights.Normal;
            TextDecorationCollection col = new TextDecorationCollection();

            // The old collection is emptied before the new one is assigned, so anything still
            // holding it loses its decorations too.
            SectionInformationTextDecorationCollection.Clear();
            if (font.Underline == WdUnderline.wdUnderlineSingle)
            {
                col.Add(TextDecorations.Underline);
            }

            if (font.StrikeThrough == -1)
            {
                col.Add(TextDecorations.Strikethrough);
            }

            SectionInformationTextDecorationCollection = col;
            // Math.Round rounds halves to the even number: 10.5 pt shows as 10 and 11.5 as 12. The
            // bound size keeps its fraction.
            SectionInformationFontTextValue = string.Format("{0}, {1}", font.Name, Math.Round(font.Size));

            if (font.Bold == -1)
            {
                // Appended in the language chosen by Common.RetrieveTranslatedString, after the
                // name and size.
                SectionInformationFontTextValue += string.Format(", {0}", Common.RetrieveTranslatedString("bold"));
            }

            if (font.Italic == -1)
            {
                SectionInformationFontTextValue += string.Format(", {0}", Common.RetrieveTranslatedString("italic"));
            }
        }

        /// <summary>
        /// Project counterpart of RefreshSectionInformationFontPreview, with the same conversions,
        /// decoration rules and summary text.
        /// </summary>
        private void RefreshProjectInformationFontPreview(Font font)
        {
            ProjectInformationFontFamily = new FontFamily(font.Name);
            ProjectInformationFontSize = (font.Size) * 1.3333333333333333; // points to pixels
            ProjectInformationFontStyle = font.Italic == -1 ? FontStyles.Italic : FontStyles.Normal;
            ProjectInformationFontWeight = font.Bold == -1 ? FontWeights.Bold : FontWeights.Normal;

            TextDecorationCollection col = new TextDecorationCollection();
            ProjectInformationTextDecorationCollection.Clear();
            if (font.Underline == WdUnderline.wdUnderlineSingle)
            {
                col.Add(TextDecorations.Underline);
            }

            if (font.StrikeThrough == -1)
            {
                col.Add(TextDecorations.Strikethrough);
            }
            ProjectInformationTextDecorationCollection = col;

            ProjectInformationFontTextValue = string.Format("{0}, {1}", font.Name, Math.Round(font.Size));

            if (font.Bold == -1)
            {
                ProjectInformationFontTextValue += string.Format(", {0}", Common.RetrieveTranslatedString("bold"));
            }
            if (font.Italic == -1)
            {
                ProjectInformationFontTextValue += string.Format(", {0}", Common.RetrieveTranslatedString("italic"));
            }
        }

        /// <summary>
        /// Rebuilds the model's preview for the current layout. Csc and Nms build their header and
        /// add a footer, passing false, only when Include Footer is on. Csi builds its one-line
        /// footer, and FooterOnly builds the footer passing true. Any other HeaderType value leaves
        /// the preview as it was.
        /// </summary>
        private void RefreshPreviewDocument()
        {
            switch (_headerType)
            {
                case HeaderType.Csc:
                    _model.CreateCscHeader();
                    if (IncludeFooterIsSelected)
                    {
                        _model.CreateFooterOnly(false);
                    }
                    break;
                case HeaderType.Nms:
                    _model.CreateNmsHeader();
                    if (IncludeFooterIsSelected)
                    {
                        _model.CreateFooterOnly(false);
                    }
                    break;
                case HeaderType.Csi:
                    _model.CreateCsiFooter();
                    break;
                case HeaderType.FooterOnly:
                    _model.CreateFooterOnly(true);
                    break;
            }
        }

        /// <summary>
        /// Shows where SplitValue cuts the sample sentence. The left and right parts from
        /// Common.SplitString are joined by CRLF, or the left part stands alone when the right part
        /// is empty.
        /// </summary>
        private void RefreshSplitPreview()
        {
            // Removing the earlier CRLF first keeps breaks from stacking across repeated splits.
            // The old halves are rejoined with nothing between them before splitting again.
            var strText = QuickBrownFoxText.Replace("\r\n", "");
            var strSplitLeft = Common.SplitString(strText, Convert.ToInt32(SplitValue), false);
            var strSplitRight = Common.SplitString(strText, Convert.ToInt32(SplitValue), true);

            // Assigning through the property raises QuickBrownFoxText, so the sample text redraws
            // with the new break.
            QuickBrownFoxText = string.IsNullOrEmpty(strSplitRight) ? strSplitLeft : string.Format("{0}\r\n{1}", strSplitLeft, strSplitRight);
        }

        /// <summary>
        /// Rewrites the four project lines in the chosen case through their properties, each of
        /// which rebuilds the preview, then stores the same text in the model again. AsTyped has no
        /// branch and leaves the lines as typed.
        /// </summary>
        private void UpdateProjectCase()
        {
            switch (_model.ProjectInfoCase)
            {
                case TextCaseType.LowerCase:
                    _model.ProjectTextFirstLine = ProjectTextValueLineOneText = ProjectTextValueLineOneText.ToLower();
                    _model.ProjectTextSecondLine = ProjectTextValueLineTwoText = ProjectTextValueLineTwoText.ToLower();
                    _model.ProjectTextThirdLine = ProjectTextValueLineThreeText = ProjectTextValueLineThreeText.ToLower();
                    _model.ProjectTextFourthLine = ProjectTextValueLineFourText = ProjectTextValueLineFourText.ToLower();
                    break;
                case TextCaseType.ProperCase:
                    {
                        // ToTitleCase follows the current thread culture and leaves fully
                        // uppercase words as they are. "main street" becomes "Main Street", while
                        // "MAIN street" becomes "MAIN Street".
                        _model.ProjectTextFirstLine = ProjectTextValueLineOneText = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ProjectTextValueLineOneText);
                        _model.ProjectTextSecondLine = ProjectTextValueLineTwoText = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ProjectTextValueLineTwoText);
                        _model.ProjectTextThirdLine = ProjectTextValueLineThreeText = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ProjectTextValueLineThreeText);
                        _model.ProjectTextFourthLine = ProjectTextValueLineFourText = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ProjectTextValueLineFourText);
                    }
                    break;
                case TextCaseType.UpperCase:
                    _model.ProjectTextFirstLine = ProjectTextValueLineOneText = ProjectTextValueLineOneText.ToUpper();
                    _model.ProjectTextSecondLine = ProjectTextValueLineTwoText = ProjectTextValueLineTwoText.ToUpper();
                    _model.ProjectTextThirdLine = ProjectTextValueLineThreeText = ProjectTextValueLineThreeText.ToUpper();
                    _model.ProjectTextFourthLine = ProjectTextValueLineFourText = ProjectTextValueLineFourText.ToUpper();
                    break;
            }
        }

        /// <summary>
        /// Builds the HeaderFooter handed to the rest of the program from the dialog's current
        /// state. specDocument is used only to reach its Word application's active document, whose
        /// Title and Keywords supply the section name and number.
        /// </summary>
        public HeaderFooter CreateZalvedorHeaderFooter(SpecDocument specDocument)
        {
            HeaderFooter hf;
            DocumentProperties properties;
            DocumentProperty title;
            DocumentProperty keywords;
            string documentName;
            string docNumber;

            // Title and Keywords are read from the active document's built-in properties, not from
            // any other open document.
            properties = specDocument.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;
            title = properties[WdBuiltInProperty.wdPropertyTitle];
            keywords = properties[WdBuiltInProperty.wdPropertyKeywords];
            documentName = title.Value.ToString();
            docNumber = keywords.Value.ToString();

            // With no keywords, the number is taken from the title minus its last four characters,
            // so a title "ABCDEFGH" gives "ABCD". Titles of four characters or fewer give no
            // number here.
            if (string.IsNullOrEmpty(docNumber))
            {
                if (!string.IsNullOrEmpty(documentName))
                {
                    if (documentName.Length > 4)
                    {
                        docNumber = documentName.Substring(0, documentName.Length - 4);
                    }
                }
            }

            // The defaults are applied after that derivation. An empty title therefore yields
            // "ASSOCIATED SECTION" with the number "000000".
            if (string.IsNullOrEmpty(documentName))
            {
                documentName = "ASSOCIATED SECTION";
            }

            if (string.IsNullOrEmpty(docNumber))
            {
                docNumber = "000000";
            }

            // The duplex flag comes from the shared printing field, and SplitValue sets where long
            // strings are cut.
            hf = new HeaderFooter(documentName, docNumber, SplitValue, PrintingTypeDuplex == TwoSidedPrintingType.Duplex, UseSectionWordPrefixIsSelected);
            // The footer strings are passed as the model holds them, so tokens like "[Date]" reach
            // HeaderFooter literally.
            hf.FooterCenter = FooterCenterValue;
            hf.FooterLeft = FooterLeftValue;
            hf.FooterRight = FooterRightValue;
            hf.FooterTextFont = UserSettings.CurrentSettings.HeaderFooterText.Font;
            hf.HeaderDate = ProjectDateValue;
            hf.ShowFooter = IncludeFooterIsSelected;

            // Exactly one format flag is set for Csc, Csi or Nms. For FooterOnly none is assigned
            // here, so they keep the values the HeaderFooter constructor gave them.
            if (CurrentHeader == HeaderType.Csc)
            {
                hf.IsCscFormat = true;
                hf.IsCsiFormat = false;
                hf.IsNmsFormat = false;
            }
            else if (CurrentHeader == HeaderType.Csi)
            {
                hf.IsCsiFormat = true;
                hf.IsCscFormat = false;
                hf.IsNmsFormat = false;
            }
            else if (CurrentHeader == HeaderType.Nms)
            {
                hf.IsNmsFormat = true;
                hf.IsCsiFormat = false;
                hf.IsCscFormat = false;
                hf.ShowFooter = false;
            }
            // The fonts are the settings' Word font objects. Edits made in the font dialogs, and
            // copies made under Use Same Font for All, are already stored there.
            hf.PageNumberFont = UserSettings.CurrentSettings.HeaderPageNumber.Font;
            hf.ProjectFourFont = UserSettings.CurrentSettings.HeaderProjectFour.Font;
            hf.ProjectOneFont = UserSettings.CurrentSettings.HeaderProjectOne.Font;
            hf.ProjectThreeFont = UserSettings.CurrentSettings.HeaderProjectThree.Font;
            hf.ProjectTwoFont = UserSettings.CurrentSettings.HeaderProjectTwo.Font;
            hf.ProjectInfoCase = ProjectInfoCase;
            hf.SectionNameCase = SectionNameCase;
            hf.SectionNameFont = UserSettings.CurrentSettings.HeaderSectionName.Font;
            hf.SectionNumberFont = UserSettings.CurrentSettings.HeaderSectionNumber.Font;
            hf.ShowFooterSeparator = FooterHorizontalLineSeparatorIsSelected;
            hf.ShowPages = AddPageIsSelected;
            hf.UseSection = UseSectionWordPrefixIsSelected;
            hf.ShowHeaderLines = AddHorizontalLinesIsSelected;
            hf.HeaderLineOne = ProjectTextValueLineOneText;
            hf.HeaderLineTwo = ProjectTextValueLineTwoText;
            hf.HeaderLineThree = ProjectTextValueLineThreeText;
            hf.HeaderLineFour = ProjectTextValueLineFourText;
            hf.ShowFooter = IncludeFooterIsSelected;
            hf.ShowPageNumberOnLastLine = ShowPageNumberOnLastLineIsSelected;

            return hf;
        }

        /// <summary>
        /// The label properties from here on simply hold text set by DisplayEnglish or
        /// DisplayFrench. Each raises its own name so the bound text updates.
        /// </summary>
        public string AddHorizontalLineSeparatorText
        {
            get { return _strAddHorizontalLineSeparator; }
            set
            {
                _strAddHorizontalLineSeparator = value;
                RaisePropertyChanged("AddHorizontalLineSeparatorText");
            }
        }

        public string AddHorizontalLinesText
        {
            get { return _strAddHorizontalLines; }
            set
            {
                _strAddHorizontalLines = value;
                RaisePropertyChanged("AddHorizontalLinesText");
            }
        }

        public string AddPageText
        {
            get { return _strAddPage; }
            set
            {
                _strAddPage = value;
                RaisePropertyChanged("AddPageText");
            }
        }

        public string AsTypedText
        {
            get { return _strAsTyped; }
            set
            {
                _strAsTyped = value;
                RaisePropertyChanged("AsTypedText");
            }
        }

        public string CancelText
        {
            get { return _strCancel; }
            set
            {
                _strCancel = value;
                RaisePropertyChanged("CancelText");
            }
        }

        public string CenterText
        {
            get { return _strCenterText; }
            set
            {
                _strCenterText = value;
                RaisePropertyChanged("CenterText");
            }
        }

        public string CscStyleHeaderText
        {
            get { return _strCscStyleHeader; }
            set
            {
                _strCscStyleHeader = value;
                RaisePropertyChanged("CscStyleHeaderText");
            }
        }

        public string CsiStyleFooterText
        {
            get { return _strCsiStyleFooter; }
            set
            {
                _strCsiStyleFooter = value;
                RaisePropertyChanged("CsiStyleFooterText");
            }
        }

        public string DuplexText
        {
            get { return _strDuplex; }
            set
            {
                _strDuplex = value;
                RaisePropertyChanged("DuplexText");
            }
        }

        public string EditText
        {
            get { return _strEdit; }
            set
            {
                _strEdit = value;
                RaisePropertyChanged("EditText");
            }
        }

        public string FooterDescriptionText
        {
            get { return _strFooterDescription; }
            set
            {
                _strFooterDescription = value;
                RaisePropertyChanged("FooterDescriptionText");
            }
        }

        public string FooterOnlyText
        {
            get { return _strFooterOnly; }
            set
            {
                _strFooterOnly = value;
                RaisePropertyChanged("FooterOnlyText");
            }
        }

        public string FootersText
        {
            get { return _strFooters; }
            set
            {
                _strFooters = value;
                RaisePropertyChanged("FootersText");
            }
        }

        public string FooterText
        {
            get { return _strFooter; }
            set
            {
                _strFooter = value;
                RaisePropertyChanged("FooterText");
            }
        }

        public string FontsText
        {
            get { return _strFonts; }
            set
            {
                _strFonts = value;
                RaisePropertyChanged("FontsText");
            }
        }

        public string IncludeFooterText
        {
            get { return _strIncludeFooter; }
            set
            {
                _strIncludeFooter = value;
                RaisePropertyChanged("IncludeFooterText");
            }
        }

        public string InputDesiredHeaderText
        {
            get { return _strInputDesiredHeader; }
            set
            {
                _strInputDesiredHeader = value;
                RaisePropertyChanged("InputDesiredHeaderText");
            }
        }

        public string LayoutStyleText
        {
            get { return _strLayoutStyle; }
            set
            {
                _strLayoutStyle = value;
                RaisePropertyChanged("LayoutStyleText");
            }
        }

        public string LeftText
        {
            get { return _strLeftText; }
            set
            {
                _strLeftText = value;
                RaisePropertyChanged("LeftText");
            }
        }

        public string LowerCaseText
        {
            get { return _strLowerCase; }
            set
            {
                _strLowerCase = value;
                RaisePropertyChanged("LowerCaseText");
            }
        }

        public string MultipleTextLinesText
        {
            get { return _strMultipleTextLines; }
            set
            {
                _strMultipleTextLines = value;
                RaisePropertyChanged("MultipleTextLinesText");
            }
        }

        public string NmsStyleHeaderText
        {
            get { return _strNmsStyleHeader; }
            set
            {
                _strNmsStyleHeader = value;
                RaisePropertyChanged("NmsStyleHeaderText");
            }
        }

        public string PreviewText
        {
            get { return _strPreview; }
            set
            {
                _strPreview = value;
                RaisePropertyChanged("PreviewText");
            }
        }

        public string ProjectDateText
        {
            get { return _strProjectDate; }
            set
            {
                _strProjectDate = value;
                RaisePropertyChanged("ProjectDateText");
            }
        }

        public string ProjectInfoCaseText
        {
            get { return _strProjectInfoCase; }
            set
            {
                _strProjectInfoCase = value;
                RaisePropertyChanged("ProjectInfoCaseText");
            }
        }

        public string ProjectInformationFontsText
        {
            get { return _strProjectInformationFonts; }
            set
            {
                _strProjectInformationFonts = value;
                RaisePropertyChanged("ProjectInformationFontsText");
            }
        }

        public string ProjectText
        {
            get { return _strProjectText; }
            set
            {
                _strProjectText = value;
                RaisePropertyChanged("ProjectText");
            }
        }

        public string ProjectTextLineOneText
        {
            get { return _strProjectTextLineOne; }
            set
            {
                _strProjectTextLineOne = value;
                RaisePropertyChanged("ProjectTextLineOneText");
            }
        }

        public string ProjectTextLineTwoText
        {
            get { return _strProjectTextLineTwo; }
            set
            {
                _strProjectTextLineTwo = value;
                RaisePropertyChanged("ProjectTextLineTwoText");
            }
        }

        public string ProjectTextLineThreeText
        {
            get { return _strProjectTextLineThree; }
            set
            {
                _strProjectTextLineThree = value;
                RaisePropertyChanged("ProjectTextLineThreeText");
            }
        }

        public string ProjectTextLineFourText
        {
            get { return _strProjectTextLineFour; }
            set
            {
                _strProjectTextLineFour = value;
                RaisePropertyChanged("ProjectTextLineFourText");
            }
        }

        public string ProperCaseText
        {
            get { return _strProperCase; }
            set
            {
                _strProperCase = value;
                RaisePropertyChanged("ProperCaseText");
            }
        }

        /// <summary>
        /// Sample sentence for the split preview. It is set to the language's sentence at
        /// construction, then rewritten with a line break by RefreshSplitPreview each time
        /// SplitValue changes.
        /// </summary>
        public string QuickBrownFoxText
        {
            get { return _strQuickBrownFox; }
            set
            {
                _strQuickBrownFox = value;
                RaisePropertyChanged("QuickBrownFoxText");
            }
        }

        public string RightText
        {
            get { return _strRightText; }
            set
            {
                _strRightText = value;
                RaisePropertyChanged("RightText");
            }
        }

        public string SectionInformationFontsText
        {
            get { return _strSectionInformationFonts; }
            set
            {
                _strSectionInformationFonts = value;
                RaisePropertyChanged("SectionInformationFontsText");
            }
        }

        public string SectionNameCaseText
        {
            get { return _strSectionNameCase; }
            set
            {
                _strSectionNameCase = value;
                RaisePropertyChanged("SectionNameCaseText");
            }
        }

        public string SelectTypeOfHeaderText
        {
            get { return _strSelectTypeOfHeader; }
            set
            {
                _strSelectTypeOfHeader = value;
                RaisePropertyChanged("SelectTypeOfHeaderText");
            }
        }

        public string SettingsText
        {
            get { return _strSettings; }
            set
            {
                _strSettings = value;
                RaisePropertyChanged("SettingsText");
            }
        }

        public string ShowPageNumberOnLastLineText
        {
            get { return _strShowPageNumberOnLastLine; }
            set
            {
                _strShowPageNumberOnLastLine = value;
                RaisePropertyChanged("ShowPageNumberOnLastLineText");
            }
        }

        public string SimplexText
        {
            get { return _strSimplex; }
            set
            {
                _strSimplex = value;
                RaisePropertyChanged("SimplexText");
            }
        }

        public string SpecPageFormatText
        {
            get { return _strSpecPageFormat; }
            set
            {
                _strSpecPageFormat = value;
                RaisePropertyChanged("SpecPageFormatText");
            }
        }

        public string SplitLongCharactersText
        {
            get { return _strSplitLongCharacters; }
            set
            {
                _strSplitLongCharacters = value;
                RaisePropertyChanged("SplitLongCharactersText");
            }
        }

        /// <summary>
        /// Each change re-splits the sample sentence. The value is saved as HeaderSplitCount and
        /// passed to the HeaderFooter constructor.
        /// </summary>
        public int SplitValue
        {
            get { return _nSplitValue; }
            set
            {
                _nSplitValue = value;
                RaisePropertyChanged("SplitValue");
                RefreshSplitPreview();
            }
        }

        public string TwoSidedPrintingText
        {
            get { return _strTwoSidedPrinting; }
            set
            {
                _strTwoSidedPrinting = value;
                RaisePropertyChanged("TwoSidedPrintingText");
            }
        }

        public string UpperCaseText
        {
            get { return _strUpperCase; }
            set
            {
                _strUpperCase = value;
                RaisePropertyChanged("UpperCaseText");
            }
        }

        public string UseSameFontForAllText
        {
            get { return _strSameFontForAll; }
            set
            {
                _strSameFontForAll = value;
                RaisePropertyChanged("UseSameFontForAllText");
            }
        }

        public string UseSectionWordPrefixText
        {
            get { return _strUseSectionPrefix; }
            set
            {
                _strUseSectionPrefix = value;
                RaisePropertyChanged("UseSectionWordPrefixText");
            }
        }

        /// <summary>
        /// Window title, set once per language in the constructor.
        /// </summary>
        public string Title
        {
            get { return _strTitle; }
            set
            {
                _strTitle = value;
                RaisePropertyChanged("Title");
            }
        }

        public string ShowThirdLineOnLastLineText
        {
            get { return _strShowThirdLineOnLastLineText; }
            set
            {
                _strShowThirdLineOnLastLineText = value;
                RaisePropertyChanged("ShowThirdLineOnLastLineText");
            }
        }

        /// <summary>
        /// French counterpart of DisplayEnglish. Its footer list has no [SpecName] or [SpecNumber]
        /// entries. The footer setters still recognise both tokens, and [Date] appears in both
        /// lists.
        /// </summary>
        private void DisplayFrench()
        {
            Title = "Macro En-tête et pied de page - Zalvedor";
            SelectTypeOfHeaderText = "Sélectionner le type d’en-tête et les paramètres, puis ajouter l’information sur le projet.";
            LayoutStyleText = "Style de mise en page";
            PreviewText = "Aperçu";
            SpecPageFormatText = "Format de page de devis";
            CscStyleHeaderText = "En-tête de 3 ou 4 lignes (Style DCC)";
            NmsStyleHeaderText = "En-tête de trois lignes (Style DDN)";
            CsiStyleFooterText = "Pied de page 1 ligne (Style DCC)";
            FooterOnlyText = "Pied de page uniquement";
            TwoSidedPrintingText = "Impression recto-verso";
            SimplexText = "Simple";
            DuplexText = "Double (recto-verso)";
            UseSectionWordPrefixText = "Utiliser le préfixe \"Section\"";
            AddPageText = "Ajouter \"Page X de Y\"";
            AddHorizontalLinesText = "Ajouter des lignes horizontales";
            ShowPageNumberOnLastLineText = "Afficher la page # sur la dernière ligne en-tête";
            IncludeFooterText = "Incluez le pied de page";
            CancelText = "Annuler";
            ProjectText = "Texte de projet";
            InputDesiredHeaderText = "Entrer le texte de l’en-tête ou du pied de page dans les boîtes suivantes, ainsi qu’il doit apparaître dans les sections:";
            ProjectTextLineOneText = "1re ligne";
            ProjectTextLineTwoText = "2e ligne";
            ProjectTextLineThreeText = "3e ligne";
            ProjectTextLineFourText = "4e ligne";
            ProjectDateText = "Date du projet";
            SettingsText = "Paramètres";
            MultipleTextLinesText = "Lignes multiples de texte";
            SplitLongCharactersText = "Diviser les longues chaînes de caractères à la position (à partir de la gauche)\u00A0:";
            QuickBrownFoxText = "Le rapide renard brun a sauté par-dessus la lune bleue.";
            ProjectInfoCaseText = "Casse de l'information de projet";
            SectionNameCaseText = "Casse du nom de section";
            ProperCaseText = "1re lettre Majuscule";
            UpperCaseText = "MAJUSCULE";
            LowerCaseText = "minuscule";
            AsTypedText = "Tel que tapé";
            FontsText = "Polices";
            ProjectInformationFontsText = "Format de police - projet:";
            SectionInformationFontsText = "Format de police – section:";
            EditText = "Éditer";
            FooterText = "Pied de page";
            FootersText = "Pieds de page";
            FooterDescriptionText = "Il est possible d'ajouter une ligne de pied de page au devis, en plus des mises en page offertes par DCC et le DDN. Cocher la case ci-dessus pour insérer un pied de page, et taper le texte à inclure à gauche, au centre et à droite de chaque pied de page.";
            LeftText = "Texte de gauche";
            CenterText = "Texte de centre";
            RightText = "Texte de droite";
            AddHorizontalLineSeparatorText = "Ajouter le trait horizontal séparateur";
            UseSameFontForAllText = "Même police pour tout";
            ShowThirdLineOnLastLineText = "Toujours afficher la 3ème ligne sur la dernière ligne";

            FooterEscapeTypes.Clear();
            FooterEscapeTypes.Add("Aucun");
            FooterEscapeTypes.Add("Texte");
            FooterEscapeTypes.Add("[Date]");
            FooterEscapeTypes.Add("[Nom de fichier]");

            ProjectInformationFonts.Clear();
            ProjectInformationFonts.Add("Proj. 1");
            ProjectInformationFonts.Add("Proj. 2");
            ProjectInformationFonts.Add("Proj. 3");
            ProjectInformationFonts.Add("Proj. 4");

            SectionInformationFonts.Clear();
            SectionInformationFonts.Add("Numéro de section");
            SectionInformationFonts.Add("Nom de section");
            SectionInformationFonts.Add("Numéro de page");
            SectionInformationFonts.Add("Pied de page");

            // Must equal one of the French labels just added, so the section font dialog and the
            // setter find a match.
            _strSelectedSectionInformationFont = "Numéro de section";
            RaisePropertyChanged("SelectedSectionInformationFont");

            _strSelectedProjectInformationFont = "Proj. 1";
            RaisePropertyChanged("SelectedProjectInformationFont");
        }
    }
}
