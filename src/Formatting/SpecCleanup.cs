/*
 * Deletes marker text from a spec document and optionally opens spell checking, running only the
 * steps switched on in the current user settings. Cleanup is the entry point and calls the private
 * steps in a fixed order. Each step builds its own FindExecute, sets its options and runs Word's
 * find through the wrapped document, so the steps share the Word selection rather than any state
 * of their own.
 */
using Microsoft.Office.Interop.Word;
using Ixmevik.Settings;

namespace Ixmevik.Formatting
{
    class SpecCleanup
    {
        private readonly SpecDocument _document;

        public SpecCleanup(SpecDocument doc)
        {
            _document = doc;
        }

        /// <summary>
        /// Order matters: [OR] markers go before the square brackets, because removing "[" and "]"
        /// first would turn "[OR]" into "OR", which the later search no longer matches. Spell check
        /// runs last so it sees the cleaned text.
        /// </summary>
        public void Cleanup()
        {
            if (UserSettings.CurrentSettings.CleanupRemoveOrLines)
            {
                RemoveOrLines();
            }

            if (UserSettings.CurrentSettings.CleanupRemoveSquareBrackets)
            {
                RemoveSquareBrackets();
            }

            if (UserSettings.CurrentSettings.CleanupDeleteUnderlineCharacters)
            {
                RemoveUnderlines();
            }

            if (UserSettings.CurrentSettings.CleanupRemoveSpecNotes)
            {
                RemoveSpecNotes();
            }

            if (UserSettings.CurrentSettings.CleanupStartSpellCheck)
            {
                StartSpellCheck();
            }
        }

        private void RemoveSquareBrackets()
        {
            var findObject = new FindExecute();

            Common.ClearFormatting(_document);
            // Both replace-all passes reuse one find object, so the ReplaceAll and Forward values
            // set here still hold for the "]" pass.
            findObject.SetFindReplaceText("[", string.Empty);
            findObject.ReplaceAll = WdReplace.wdReplaceAll;
            findObject.Forward = true;
            findObject.Execute(_document);

            findObject.SetFindReplaceText("]", string.Empty);
            findObject.Execute(_document);
        }

        private void RemoveUnderlines()
        {
            var findObject = new FindExecute();

            Common.ClearFormatting(_document);
            // Deletes the underscore character itself wherever it occurs; underline formatting is
            // not part of this search.
            findObject.SetFindReplaceText("_", string.Empty);
            findObject.ReplaceAll = WdReplace.wdReplaceAll;
            findObject.Forward = true;
            findObject.Execute(_document);
        }

        private void RemoveSpecNotes()
        {
            var findObject = new FindExecute();
            const string strSpecNoteStyle = "SpecNote";
            const string strSpecNoteEnvStyle = "SpecNoteEnv";

            findObject.Forward = true;
            findObject.Format = true;

            object styleName = strSpecNoteStyle;
            object count = 0;
            // Hidden text is shown while this runs so hidden spec notes can be found and selected;
            // the saved value is put back at the end.
            var bOriginalVisibility = _document.Application.ActiveWindow.View.ShowHiddenText;

            _document.Application.ActiveWindow.View.ShowHiddenText = true;
            Common.HomeKey(_document);
            Common.ClearFormatting(_document);
            _document.Application.Selection.Find.set_Style(ref styleName);

            findObject.Execute(_document);
            // Loops until Find reports no further match, deleting each matched run of SpecNote
            // text before searching again; the SpecNoteEnv pass below works the same way.
            while (_document.Application.Selection.Find.Found)
            {
                _document.Application.Selection.Delete(ref Common.WdCharacter, ref count);
                findObject.Execute(_document);
            }

            Common.HomeKey(_document);
            Common.ClearFormatting(_document);
            object specEnvStyleName = strSpecNoteEnvStyle;
            _document.Application.Selection.Find.set_Style(ref specEnvStyleName);

            findObject.Execute(_document);
            while (_document.Application.Selection.Find.Found)
            {
                _document.Application.Selection.Delete(ref Common.WdCharacter, ref count);
                findObject.Execute(_document);
            }

            _document.Application.ActiveWindow.View.ShowHiddenText = bOriginalVisibility;
        }

        private void StartSpellCheck()
        {
            // Screen updating is turned back on and the screen refreshed before the check; all
            // twelve arguments are left missing, so Word applies its own defaults.
            _document.Application.ScreenUpdating = true;
            _document.Application.ScreenRefresh();
            _document.Application.ActiveDocument.CheckSpelling(
                ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing,
                ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing,
                ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing);
        }

        private void RemoveOrLines()
        {
            var findObject = new FindExecute();

            Common.HomeKey(_document);
            Common.ClearFormatting(_document);
            // Match case is on, so only the exact text "[OR]" is removed and "[or]" stays. Only
            // the marker text goes, so a line that held just "[OR]" remains as an empty paragraph.
            findObject.SetFindReplaceText("[OR]", string.Empty);
            findObject.ReplaceAll = WdReplace.wdReplaceAll;
            findObject.MatchCase = true;
            findObject.Forward = true;
            findObject.Execute(_document);
        }

    }
}
