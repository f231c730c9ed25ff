using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    /// <summary>
    /// Shows the measurements of a section in SI units, in inch-pound units, or in both.  Master sections
    /// carry each measurement in both systems, written "SI (I-P)" such as "25 mm (1 in)"; the unwanted part
    /// is hidden as hidden text, so that choosing again brings it back.
    /// </summary>
    internal static class SpecUnits
    {
        /// <summary>
        /// A measurement with its inch-pound value in brackets, in Word's wildcards.
        /// </summary>
        private const string DualMeasurement = "<[0-9.,]@ [A-Za-z°²³/]@ \\([0-9.,/ -]@ [A-Za-z°²³/\"]@\\)";

        public static void ChangeUnitsToSi(SpecDocument specDocument)
        {
            ShowUnits(specDocument, true, false);
        }

        public static void ChangeUnitsToIp(SpecDocument specDocument)
        {
            ShowUnits(specDocument, false, true);
        }

        public static void KeepBothUnits(SpecDocument specDocument)
        {
            ShowUnits(specDocument, true, true);
        }

        private static void ShowUnits(SpecDocument specDocument, bool bShowSi, bool bShowIp)
        {
            Common.LogDebugMessage("Changing the units of measurement");
            var view = specDocument.Application.ActiveWindow.View;
            var bOriginalVisibility = view.ShowHiddenText;
            // Hidden text is shown so parts hidden by an earlier choice still match and can be
            // shown again.
            view.ShowHiddenText = true;

            // The search stops at the end of the document instead of wrapping, so the loop ends
            // after the last measurement.
            var findObject = new FindExecute { MatchWildCards = true, Forward = true, FindContinue = WdFindWrap.wdFindStop };
            findObject.SetFindReplaceText(DualMeasurement, string.Empty);
            Common.HomeKey(specDocument);
            Common.ClearFormatting(specDocument);

            while (findObject.Execute(specDocument))
            {
                Selection selection = specDocument.Application.Selection;
                int nStart = selection.Start;
                int nEnd = selection.End;
                // For "25 mm (1 in)" starting at 0, nOpen is 5 and nEnd is 12. SI covers 0–5, " ("
                // covers 5–7, I-P covers 7–11 and ")" covers 11–12.
                int nOpen = nStart + selection.Text.IndexOf(" (");

                Hide(specDocument, nStart, nOpen, !bShowSi);
                // The brackets show only when both systems are shown.
                Hide(specDocument, nOpen, nOpen + 2, !(bShowSi && bShowIp));
                Hide(specDocument, nOpen + 2, nEnd - 1, !bShowIp);
                Hide(specDocument, nEnd - 1, nEnd, !(bShowSi && bShowIp));
                // Collapsing to the end makes the next search start after this measurement.
                selection.Collapse(ref Common.WdCollapseEnd);
            }

            view.ShowHiddenText = bOriginalVisibility;
        }

        private static void Hide(SpecDocument specDocument, object start, object end, bool bHidden)
        {
            specDocument.Application.ActiveDocument.Range(ref start, ref end).Font.Hidden = bHidden ? 1 : 0;
        }
    }
}
