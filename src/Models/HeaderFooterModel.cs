namespace Ixmevik.Models
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using Enumerations;
    using Microsoft.Office.Core;
    using Microsoft.VisualBasic;
    using Settings;
    using Font = Microsoft.Office.Interop.Word.Font;

    using W = Microsoft.Office.Interop.Word;

    /// <summary>
    ///     Contains all properties to be used with header/footer.
    ///     Also contains the methods to format the header and footer of the document.
    /// </summary>
    internal class HeaderFooterModel
    {
        /// <summary>
        ///     Instantiates a new instance of <see cref="HeaderFooterModel" />
        /// </summary>
        public HeaderFooterModel()
        {
            // Every text starts empty rather than null, because RetrieveFooterText calls Equals on
            // the footer texts and the builders put these strings straight into runs.
            this.ProjectTextFirstLine = string.Empty;
            this.ProjectTextSecondLine = string.Empty;
            this.ProjectTextThirdLine = string.Empty;
            this.ProjectTextFourthLine = string.Empty;
            this.ProjectTextDate = string.Empty;
            this.FooterTextLeft = string.Empty;
            this.FooterTextCenter = string.Empty;
            this.FooterTextRight = string.Empty;
        }

        /// <summary>
        ///     Gets or sets the date in line three of project text.
        /// </summary>
        public string ProjectTextDate { get; set; }

        /// <summary>
        ///     Gets or sets the project text for first line.
        /// </summary>
        public string ProjectTextFirstLine { get; set; }

        /// <summary>
        ///     Gets or sets the project text for fourth line.
        /// </summary>
        public string ProjectTextFourthLine { get; set; }

        /// <summary>
        ///     Gets or sets the project text for second line.
        /// </summary>
        public string ProjectTextSecondLine { get; set; }

        /// <summary>
        ///     Gets or sets the project text for third line.
        /// </summary>
        public string ProjectTextThirdLine { get; set; }

        /// <summary>
        ///     Gets or sets the footer text left.
        /// </summary>
        public string FooterTextLeft { get; set; }

        /// <summary>
        ///     Gets or sets the footer text center.
        /// </summary>
        public string FooterTextCenter { get; set; }

        /// <summary>
        ///     Gets or sets the footer text right.
        /// </summary>
        public string FooterTextRight { get; set; }

        /// <summary>
        ///     Gets or sets the project information text case.  This is applied before the header is formatted.
        /// </summary>
        public TextCaseType ProjectInfoCase { get; set; }

        /// <summary>
        ///     Gets or sets the section name text case.  This is applied before the section name is formatted.
        /// </summary>
        public TextCaseType SectionNameCase { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to add header horizontal lines.
        /// </summary>
        public bool AddHeaderHorizontalLines { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to use section word prefix.
        /// </summary>
        public bool UseSectionWordPrefix { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether add word Page X of Y.
        /// </summary>
        public bool AddPageXofY { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to show page number on last line of the header.
        /// </summary>
        public bool ShowPageNumberLastLineInHeader { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether use same font for all.
        /// </summary>
        public bool UseSameFontForAll { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to add footer horizontal line separator.
        /// </summary>
        public bool AddFooterHorizontalLineSeparator { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to include footer to Header document.
        /// </summary>
        public bool IncludeFooter { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to always show third line project text at the last line at Header section.
        /// </summary>
        public bool AlwaysShowThirdLineProjectOnLastLine { get; set; }

        /// <summary>
        ///     Gets or sets the split value before removing header.
        /// </summary>
        public int SplitValue { get; set; }

        /// <summary>
        ///     Gets the document to set the header preview to.
        /// </summary>
        public FlowDocument DocumentPreview { get; } = new FlowDocument();

        /// <summary>
        ///     The section number to show in the header.
        /// </summary>
        private string _strSectionNumber;

        /// <summary>
        ///     The section name to show in the header.
        /// </summary>
        private string _strSectionName;

        /// <summary>
        ///     Setup the section number and name.
        /// </summary>
        public void Setup()
        {
            // The section name and number come from the active document's built-in Title and
            // Keywords properties.
            var documentProperties = Globals.SpecDocument.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;
            DocumentProperty titleProperty = documentProperties[W.WdBuiltInProperty.wdPropertyTitle];
            DocumentProperty keywordsProperty = documentProperties[W.WdBuiltInProperty.wdPropertyKeywords];
            _strSectionName = titleProperty.Value.ToString();

            _strSectionNumber = keywordsProperty.Value.ToString();

            // When the Keywords property is empty, the number is taken from the title without its
            // last four characters, so a 10-character title gives its first 6. A title of four
            // characters or fewer is not used. This runs before the name default below, so the
            // default name never feeds the number.
            if (string.IsNullOrEmpty(_strSectionNumber) && !string.IsNullOrEmpty(_strSectionName) && _strSectionName.Length > 4)
            {
                _strSectionNumber = _strSectionName.Substring(0, _strSectionName.Length - 4);
            }

            // After Setup both fields are non-empty. The preview methods read them, so Setup has
            // to run first or they see null.
            if (string.IsNullOrEmpty(_strSectionName))
            {
                _strSectionName = "ASSOCIATED SECTION";
            }

            if (string.IsNullOrEmpty(_strSectionNumber))
            {
                _strSectionNumber = "000000";
            }
        }

        /// <summary>
        ///     Creates a header preview for NMS with the section name and number.
        /// </summary>
        public void CreateNmsHeader()
        {
            var table = new Table();
            var tableRowGroup = new TableRowGroup();
            // With the prefix on, the translated word for Section and one space go before the
            // number.
            string strSectionNumber = UseSectionWordPrefix ? string.Format("{0} {1}", Common.RetrieveTranslatedString("Section"), this._strSectionNumber) : this._strSectionNumber;
            string strSectionName = string.IsNullOrEmpty(this._strSectionName) ? Common.RetrieveTranslatedString("Section Name") : this._strSectionName;
            // Placeholder page text; only the word between X and Y is translated.
            string strFooterPageText = AddPageXofY ? string.Format("Page X {0} Y", Common.RetrieveTranslatedString("of")) : "Page #";
            // Case is changed only for the three listed types; any other value leaves the name as
            // read. ProperCase uses the Visual Basic conversion, which capitalizes the first
            // letter of each word.
            switch (SectionNameCase)
            {
                case TextCaseType.ProperCase:
                    strSectionName = Strings.StrConv(strSectionName, VbStrConv.ProperCase);
                    break;
                case TextCaseType.UpperCase:
                    strSectionName = strSectionName.ToUpper();
                    break;
                case TextCaseType.LowerCase:
                    strSectionName = strSectionName.ToLower();
                    break;
            }

            TableCell cell1 = this.CreateCell(ProjectTextFirstLine, UserSettings.CurrentSettings.HeaderProjectOne.Font);
            TableCell cell2 = this.CreateCell(ProjectTextSecondLine, UserSettings.CurrentSettings.HeaderProjectTwo.Font);
            TableCell cell3 = this.CreateCell(ProjectTextThirdLine, UserSettings.CurrentSettings.HeaderProjectThree.Font);
            TableCell cell4 = this.CreateCell(strSectionName, UserSettings.CurrentSettings.HeaderProjectFour.Font);
            TableCell cell5 = this.CreateCell(strSectionNumber, UserSettings.CurrentSettings.HeaderSectionNumber.Font);
            TableCell cell6 = this.CreateCell(strFooterPageText, UserSettings.CurrentSettings.HeaderPageNumber.Font);
            TableCell cell7 = this.CreateCell("Date", UserSettings.CurrentSettings.HeaderPageNumber.Font);

            // Three-column layout: row one holds project line one, the section name centred and
            // the section number right-aligned. Rows two and three leave the centre empty and put
            // the page text and the date label on the right.
            TableRow tableRow1 = this.CreateRow(cell1, cell4, cell5);
            TableRow tableRow2 = this.CreateRow(cell2, new TableCell(), cell6);
            TableRow tableRow3 = this.CreateRow(cell3, new TableCell(), cell7);

            // The same rule goes above and below the rows, each spanning all three columns.
            if (AddHeaderHorizontalLines)
                tableRowGroup.Rows.Add(CreateHorizontalRow(3));

            tableRowGroup.Rows.Add(tableRow1);
            tableRowGroup.Rows.Add(tableRow2);
            tableRowGroup.Rows.Add(tableRow3);

            // The fourth project line gets its own row only when it has text. The row goes after
            // the three fixed rows and before the closing rule.
            if (!string.IsNullOrEmpty(ProjectTextFourthLine))
            {
                TableCell cell8 = this.CreateCell(ProjectTextFourthLine, UserSettings.CurrentSettings.HeaderProjectFour.Font);
                TableRow tableRow4 = this.CreateRow(cell8, new TableCell(), new TableCell());
                tableRowGroup.Rows.Add(tableRow4);
            }

            if (AddHeaderHorizontalLines)
                tableRowGroup.Rows.Add(CreateHorizontalRow(3));

            table.RowGroups.Add(tableRowGroup);
            // Clearing first makes repeated calls replace the preview instead of stacking tables.
            DocumentPreview.Blocks.Clear();
            DocumentPreview.Blocks.Add(table);
        }

        /// <summary>
        ///     Creates a header preview for CSC with the section name and number.
        /// </summary>
        public void CreateCscHeader()
        {
            Table table = new Table();
            TableRowGroup tableRowGroup = new TableRowGroup();
            string strSectionNumber = UseSectionWordPrefix ? string.Format("{0} {1}", Common.RetrieveTranslatedString("Section"), _strSectionNumber) : _strSectionNumber;
            string strSectionName = string.IsNullOrEmpty(_strSectionName) ? Common.RetrieveTranslatedString("Section Name") : _strSectionName;
            string strFooterPageText = AddPageXofY ? string.Format("Page X {0} Y", Common.RetrieveTranslatedString("of")) : "Page #";
            switch (SectionNameCase)
            {
                case TextCaseType.ProperCase:
                    strSectionName = Strings.StrConv(strSectionName, VbStrConv.ProperCase);
                    break;
                case TextCaseType.UpperCase:
                    strSectionName = strSectionName.ToUpper();
                    break;
                case TextCaseType.LowerCase:
                    strSectionName = strSectionName.ToLower();
                    break;
            }

            TableCell cellLeftRowOne = CreateCell(ProjectTextFirstLine, UserSettings.CurrentSettings.HeaderProjectOne.Font);
            TableCell cellLeftRowTwo = CreateCell(ProjectTextSecondLine, UserSettings.CurrentSettings.HeaderProjectTwo.Font);
            TableCell cellLeftRowThree = CreateCell(ProjectTextThirdLine, UserSettings.CurrentSettings.HeaderProjectThree.Font);
            TableCell cellRightRowOne = CreateCell(strSectionNumber, UserSettings.CurrentSettings.HeaderSectionNumber.Font);
            TableCell cellRightRowTwo = CreateCell(strSectionName, UserSettings.CurrentSettings.HeaderSectionName.Font);
            TableCell cellRightRowThree = CreateCell(strFooterPageText, UserSettings.CurrentSettings.HeaderPageNumber.Font);

            // Two-column layout: project lines on the left; section number, section name and page
            // text right-aligned.
            TableRow tableRow1 = CreateRow(cellLeftRowOne, cellRightRowOne);
            TableRow tableRow2 = CreateRow(cellLeftRowTwo, cellRightRowTwo);
            TableRow tableRow3 = CreateRow(cellLeftRowThree, cellRightRowThree);

            if (AddHeaderHorizontalLines)
                tableRowGroup.Rows.Add(CreateHorizontalRow(2));

            tableRowGroup.Rows.Add(tableRow1);
            tableRowGroup.Rows.Add(tableRow2);
            // A fourth project line takes the place of the third row. When it is set, the third
            // project line and the page text are not shown.
            if (string.IsNullOrEmpty(ProjectTextFourthLine))
            {
                tableRowGroup.Rows.Add(tableRow3);
            }
            else
            {
                TableRow tableRow4 = CreateRow(CreateCell(ProjectTextFourthLine, UserSettings.CurrentSettings.HeaderProjectFour.Font),
                    new TableCell());
                tableRowGroup.Rows.Add(tableRow4);
            }

            if (AddHeaderHorizontalLines)
                tableRowGroup.Rows.Add(CreateHorizontalRow(2));

            table.RowGroups.Add(tableRowGroup);
            DocumentPreview.Blocks.Clear();
            DocumentPreview.Blocks.Add(table);
        }

        /// <summary>
        ///     Creates a header that only contains footer.
        /// </summary>
        /// <param name="bClearTable">Value indicating whether to clear the table. </param>
        public void CreateFooterOnly(bool bClearTable)
        {
            var table = new Table();
            var tableRowGroup = new TableRowGroup();
            // Footer cells go through RetrieveFooterText so field tokens show sample values
            // instead of the token text.
            TableCell tableCellLeft = CreateCell(RetrieveFooterText(FooterTextLeft), UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableCell tableCellCenter = CreateCell(RetrieveFooterText(FooterTextCenter), UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableCell tableCellRight = CreateCell(RetrieveFooterText(FooterTextRight), UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableRow tableRow = CreateRow(tableCellLeft, tableCellCenter, tableCellRight);

            // With bClearTable the footer replaces the preview. Otherwise it is appended below the
            // current content after three empty paragraphs that stand for the page body.
            if (bClearTable)
            {
                DocumentPreview.Blocks.Clear();
            }
            else
            {
                DocumentPreview.Blocks.Add(new Paragraph(new Run()));
                DocumentPreview.Blocks.Add(new Paragraph(new Run()));
                DocumentPreview.Blocks.Add(new Paragraph(new Run()));
            }

            if (AddFooterHorizontalLineSeparator)
                tableRowGroup.Rows.Add(CreateHorizontalRow(3));

            tableRowGroup.Rows.Add(tableRow);
            table.RowGroups.Add(tableRowGroup);
            DocumentPreview.Blocks.Add(table);
        }

        /// <summary>
        /// Retrieves the footer text.
        /// </summary>
        /// <param name="str">
        /// The string to be checked.
        /// </param>
        /// <returns>
        /// The sample text to show in the preview.
        /// </returns>
        private string RetrieveFooterText(string str)
        {
            // Tokens match only as the whole string, ignoring case, and each has a translated
            // spelling as well. Text that merely contains a token is returned unchanged. A null
            // argument throws on Equals.
            if (str.Equals("[date]", StringComparison.OrdinalIgnoreCase))
                return "01/01/2013";
            if (str.Equals("[filename]", StringComparison.OrdinalIgnoreCase) || str.Equals("[Nom de fichier]", StringComparison.OrdinalIgnoreCase))
                return @"C:\....\....";
            if (str.Equals("none", StringComparison.OrdinalIgnoreCase) || str.Equals("Aucun", StringComparison.OrdinalIgnoreCase))
                return string.Empty;

            // Return normal text
            return str;
        }

        /// <summary>
        ///     Creates a blank row that contains only a line spanning the given columns.
        /// </summary>
        /// <param name="nColumnSpan">The number of columns to span.</param>
        /// <returns>Returns a <see cref="TableRow" />.</returns>
        public TableRow CreateHorizontalRow(int nColumnSpan)
        {
            // The row's font size is kept near zero so the empty cell has almost no height. With
            // zero padding, its 0.5 borders then draw as one thin rule across nColumnSpan columns.
            // The span must match the widest row of the table it goes into: 3 for the three-cell
            // layouts, 2 for CSC.
            var tableRow = new TableRow
            {
                FontSize = 0.008,
                Cells = {new TableCell
                {
                    Padding = new Thickness(0), 
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(0.5),
                    ColumnSpan = nColumnSpan
                }}
            };
            return tableRow;
        }

        /// <summary>
        ///     Creates the CSI footer.
        /// </summary>
        public void CreateCsiFooter()
        {
            var table = new Table();
            var tableRowGroup = new TableRowGroup();
            string strSectionName = string.IsNullOrEmpty(_strSectionName) ? Common.RetrieveTranslatedString("Section Name") : _strSectionName;
            switch (SectionNameCase)
            {
                case TextCaseType.ProperCase:
                    strSectionName = Strings.StrConv(strSectionName, VbStrConv.ProperCase);
                    break;
                case TextCaseType.UpperCase:
                    strSectionName = strSectionName.ToUpper();
                    break;
                case TextCaseType.LowerCase:
                    strSectionName = strSectionName.ToLower();
                    break;
            }
            // The left footer text is shown as typed here, without the token substitution
            // CreateFooterOnly uses, and the section number has no Section prefix.
            TableCell cell1 = CreateCell(FooterTextLeft, UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableCell cell2 = CreateCell(_strSectionNumber, UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableCell cell3 = CreateCell(strSectionName, UserSettings.CurrentSettings.HeaderFooterText.Font);
            TableRow tableRow = CreateRow(cell1, cell2, cell3);

            if (AddFooterHorizontalLineSeparator)
                tableRowGroup.Rows.Add(CreateHorizontalRow(3));

            tableRowGroup.Rows.Add(tableRow);
            table.RowGroups.Add(tableRowGroup);
            DocumentPreview.Blocks.Clear();
            DocumentPreview.Blocks.Add(table);
        }

        /// <summary>
        ///     Creates a table cell whose text has the properties of <see cref="Font" />.
        /// </summary>
        /// <param name="str">The string to create Table Cell with.</param>
        /// <param name="font">The font</param>
        /// <returns>Returns the created <see cref="TableCell" />.</returns>
        private TableCell CreateCell(string str, Font font)
        {
            return new TableCell(new Paragraph(CreateRun(str, font)));
        }

        /// <summary>
        ///     Creates a <see cref="Run" /> that contains same font as <see cref="Font" />.
        /// </summary>
        /// <param name="strText">The string to create run.</param>
        /// <param name="font">The font</param>
        /// <returns>Returns a <see cref="Run" />.</returns>
        private static Run CreateRun(string strText, Font font)
        {
            // Word font sizes are in points (1/72 inch) and WPF sizes in device-independent units
            // (1/96 inch), so the size is scaled by 96/72. A 12 pt Word font becomes 16 units. Any
            // nonzero Bold value counts as bold, which covers Word's -1 for true.
            var run = new Run(strText)
            {
                FontFamily = new FontFamily(font.Name),
                FontSize = font.Size*1.3333333333333333,
                FontWeight = font.Bold != 0 ? FontWeights.Bold : FontWeights.Normal
            };
            return run;
        }

        /// <summary>
        ///     Creates a row.
        /// </summary>
        /// <param name="cellLeft">The left cell.</param>
        /// <param name="cellRight">The right cell.</param>
        /// <returns>Returns a <see cref="TableRow" /></returns>
        private static TableRow CreateRow(TableCell cellLeft, TableCell cellRight)
        {
            // The right cell is changed in place, so the cell passed in keeps the right alignment.
            cellRight.TextAlignment = TextAlignment.Right;
            var tr = new TableRow {Cells = {cellLeft, cellRight}};
            return tr;
        }

        /// <summary>
        ///     Creates a row.
        /// </summary>
        /// <param name="cellLeft">The left cell.</param>
        /// <param name="cellCenter">The center cell.</param>
        /// <param name="cellRight">The right cell.</param>
        /// <returns>Returns a <see cref="TableRow" /></returns>
        private TableRow CreateRow(TableCell cellLeft, TableCell cellCenter, TableCell cellRight)
        {
            // Both passed cells are changed in place and keep their alignment after the call.
            cellCenter.TextAlignment = TextAlignment.Center;
            cellRight.TextAlignment = TextAlignment.Right;
            var tr = new TableRow {Cells = {cellLeft, cellCenter, cellRight}};
            return tr;
        }
    }
}
