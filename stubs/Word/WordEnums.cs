// Stand-in for Microsoft Word's interop enumerations (Microsoft.Office.Interop.Word), the
// members that Ixmevik names, with Word's own values.
namespace Microsoft.Office.Interop.Word
{
    public enum WdMovementType { wdMove = 0, wdExtend = 1 }
    public enum WdUnits { wdCharacter = 1, wdWord = 2, wdParagraph = 4, wdStory = 6 }
    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }
    public enum WdBuiltinStyle
    {
        wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4, wdStyleHeading4 = -5,
        wdStyleHeading5 = -6, wdStyleHeading6 = -7, wdStyleHeading7 = -8, wdStyleHeading8 = -9, wdStyleHeading9 = -10,
        wdStyleHeader = -32, wdStyleFooter = -33
    }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdFieldType { wdFieldEmpty = -1, wdFieldDate = 31, wdFieldPage = 33, wdFieldNumPages = 26, wdFieldFileName = 29, wdFieldHyperlink = 88 }
    public enum WdTabLeader { wdTabLeaderSpaces = 0, wdTabLeaderDots = 1 }
    public enum WdTabAlignment { wdAlignTabLeft = 0, wdAlignTabCenter = 1, wdAlignTabRight = 2 }
    public enum WdListApplyTo { wdListApplyToWholeList = 0 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekCurrentPageHeader = 9, wdSeekCurrentPageFooter = 10 }
    public enum WdSpecialPane { wdPaneNone = 0 }
    public enum WdViewType { wdNormalView = 1, wdPrintView = 3 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderBottom = -3 }
    public enum WdBuiltInProperty { wdPropertyTitle = 1, wdPropertyKeywords = 4, wdPropertyPages = 14 }
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdPrintOutItem { wdPrintDocumentContent = 0 }
    public enum WdPrintOutPages { wdPrintAllPages = 0 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }
    public enum WdOutlineLevel
    {
        wdOutlineLevel1 = 1, wdOutlineLevel2, wdOutlineLevel3, wdOutlineLevel4, wdOutlineLevel5,
        wdOutlineLevel6, wdOutlineLevel7, wdOutlineLevel8, wdOutlineLevel9, wdOutlineLevelBodyText
    }
    public enum WdListGalleryType { wdBulletGallery = 1, wdNumberGallery = 2, wdOutlineNumberGallery = 3 }
    public enum WdListLevelAlignment { wdListLevelAlignLeft = 0, wdListLevelAlignCenter = 1, wdListLevelAlignRight = 2 }
    public enum WdListNumberStyle
    {
        wdListNumberStyleArabic = 0, wdListNumberStyleUppercaseRoman = 1, wdListNumberStyleLowercaseRoman = 2,
        wdListNumberStyleUppercaseLetter = 3, wdListNumberStyleLowercaseLetter = 4, wdListNumberStyleLegalLZ = 22
    }
    public enum WdTrailingCharacter { wdTrailingTab = 0, wdTrailingSpace = 1, wdTrailingNone = 2 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1 }
    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0 }
    public enum WdAnimation { wdAnimationNone = 0 }
    public enum WdEmphasisMark { wdEmphasisMarkNone = 0 }
    public enum WdMeasurementUnits { wdInches = 0, wdCentimeters = 1, wdMillimeters = 2, wdPoints = 3, wdPicas = 4 }
    public enum WdWordDialog { wdDialogFormatFont = 174, wdDialogFileDocumentLayout = 178 }
    public enum WdSortFieldType { wdSortFieldAlphanumeric = 0 }
    public enum WdSortOrder { wdSortOrderAscending = 0, wdSortOrderDescending = 1 }
    public enum WdSortSeparator { wdSortSeparateByDefaultTableSeparator = 2 }
}
