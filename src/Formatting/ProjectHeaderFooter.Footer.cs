namespace Ixmevik.Formatting
{
    using System;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using HeaderFooter = Ixmevik.Headers.HeaderFooter;

    /// <summary>
    /// The header and footer styles and the footer line of the project header and footer.
    /// </summary>
    internal sealed partial class ProjectHeaderFooter
    {
        /// <summary>
        /// Give the header and footer styles the tab stops of the CSC or NMS layout:
        /// text on the left and on the right margin, and for NMS the section name in the centre.
        /// </summary>
        /// <param name="bNms">Whether the header is in the NMS format.</param>
        private void SetHeaderFooterToCscNmsStyles(bool bNms)
        {
            // The footer always gets the centre tab, and the header only in the NMS layout.
            SetTabStops(Common.WdStyleHeader, bNms);
            SetTabStops(Common.WdStyleFooter, true);
        }

        /// <summary>
        /// Base the header and footer styles on the Normal style, with the centre and right
        /// tab stops of the CSI layout.
        /// </summary>
        private void SetHeaderFooterToNormalStyle()
        {
            foreach (object styleName in new[] { Common.WdStyleHeader, Common.WdStyleFooter })
            {
                Document.Styles[styleName].set_BaseStyle(ref Common.WdStyleNormal);
                SetTabStops(styleName, true);
            }
        }

        /// <summary>
        /// Replace a style's tab stops with a right tab stop on the right margin, and a centre one if asked.
        /// </summary>
        private void SetTabStops(object styleName, bool bCenterTab)
        {
            // Tabs follow the text width, e.g. 468 pt gives a centre tab at 234 pt and a right tab
            // at 468 pt.
            float fTextWidth = Common.RetrieveTextWidth(Document);
            TabStops tabStops = Document.Styles[styleName].ParagraphFormat.TabStops;
            // Cleared first so that repeated runs replace the tab stops instead of adding to them.
            tabStops.ClearAll();
            if (bCenterTab)
            {
                tabStops.Add(fTextWidth / 2, ref Common.WdAlignTabCenter, ref Common.WdTabLeaderSpaces);
            }

            tabStops.Add(fTextWidth, ref Common.WdAlignTabRight, ref Common.WdTabLeaderSpaces);
        }

        /// <summary>
        /// Create the footer line under a CSC or NMS header: its left, centre and right texts,
        /// mirrored on the even pages when printing duplex.
        /// </summary>
        /// <param name="headerFooter">Header and footer information.</param>
        private void CreateFooter(HeaderFooter headerFooter)
        {
            Common.LogDebugMessage("Opening the footer pane");
            _specDocument.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
            CreateFooterLine(headerFooter, headerFooter.FooterLeft, headerFooter.FooterRight);

            var properties = Document.BuiltInDocumentProperties as DocumentProperties;
            // The even page footer exists only when SetupPrintingType turned on odd and even pages
            // for duplex, and is built only when the document has more than one page.
            if (headerFooter.PrintDuplex && Convert.ToInt32(properties[WdBuiltInProperty.wdPropertyPages].Value) > 1)
            {
                Common.LogDebugMessage("Creating the even page footer");
                _specDocument.Application.ActiveWindow.ActivePane.View.NextHeaderFooter();
                // Left and right texts are swapped so the even page footer mirrors the odd one.
                CreateFooterLine(headerFooter, headerFooter.FooterRight, headerFooter.FooterLeft);
            }

            // Back to the body so that later selection work does not land in the footer.
            _specDocument.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
        }

        /// <summary>
        /// Type the left, centre and right footer texts in the open footer.
        /// </summary>
        private void CreateFooterLine(HeaderFooter headerFooter, string strLeft, string strRight)
        {
            CurrentSelection.set_Style(ref Common.WdStyleFooter);
            CreateFooterText(CurrentSelection.Range, strLeft);
            // Each tab moves to the next tab stop that SetTabStops placed on the Footer style.
            CurrentSelection.TypeText("\t");
            CreateFooterText(CurrentSelection.Range, headerFooter.FooterCenter);
            CurrentSelection.TypeText("\t");
            CreateFooterText(CurrentSelection.Range, strRight);

            // Expanded to the whole paragraph so the font and border cover the full footer line.
            CurrentSelection.Expand(ref Common.WdParagraph);
            CurrentSelection.Font = headerFooter.FooterTextFont;
            if (headerFooter.ShowFooterSeparator)
            {
                CurrentSelection.Range.Borders[WdBorderType.wdBorderTop].Visible = true;
            }

            // Collapsing and resetting the font keeps FooterTextFont off anything typed after the
            // footer.
            CurrentSelection.Collapse(ref Common.WdCollapseEnd);
            CurrentSelection.Font.Reset();
        }
    }
}
