using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    /// <summary>
    /// This class executes Find/Replace operations.
    /// </summary>
    internal class FindExecute
    {
        /// <summary>
        /// Stores the FindText that is used on the find operation.
        /// </summary>
        private object _objFindText = string.Empty;

        /// <summary>
        /// Gets or Sets the FindText that is used on the find operation.
        /// </summary>
        public object FindText { get { return _objFindText; } set { _objFindText = value; } }

        /// <summary>
        /// Stores the MatchCase option that is used on the find operation.
        /// </summary>
        private object _objMatchCase = false;

        /// <summary>
        /// Gets or Sets the MatchCase option that is used on the find operation.
        /// </summary>
        public object MatchCase { get { return _objMatchCase; } set { _objMatchCase = value; } }

        /// <summary>
        /// Stores the MatchWholeWord option that is used on the Find operation.
        /// </summary>
        private object _objMatchWholeWord = false;

        /// <summary>
        /// Gets or Sets the MatchWholeWord option that is used on the find operation.
        /// </summary>
        public object MatchWholeWord { get { return _objMatchWholeWord; } set { _objMatchWholeWord = value; } }

        /// <summary>
        /// Stores the MatchWildcards option that is used on the Find operation.
        /// </summary>
        private object _objMatchWildcards = false;

        /// <summary>
        /// Gets or Sets the MatchWildCards option that is used on the find operation.
        /// </summary>
        public object MatchWildCards { get { return _objMatchWildcards; } set { _objMatchWildcards = value; } }

        /// <summary>
        /// Stores the MatchSoundsLike option that is used on the find operation.
        /// </summary>
        private object _objMatchSoundsLike = false;

        /// <summary>
        /// Gets or Sets the MatchSoundsLike option that is used on the find operation.
        /// </summary>
        public object MatchSoundsLike { get { return _objMatchSoundsLike; } set { _objMatchSoundsLike = value; } }

        /// <summary>
        /// Stores the MatchAllWordForms option that is used on the Find operation.
        /// </summary>
        private object _objMatchAllWordForms = false;

        /// <summary>
        /// Gets or Sets the MatchAllWordForms option that is used on the find operation.
        /// </summary>
        public object MatchAllWordForms { get { return _objMatchAllWordForms; } set { _objMatchAllWordForms = value; } }

        /// <summary>
        /// Stores the Forward option that is used on the find operation.
        /// </summary>
        private object _objForward = false;

        /// <summary>
        /// Gets or Sets the Forward option that is used on the find operation.
        /// </summary>
        public object Forward { get { return _objForward; } set { _objForward = value; } }

        /// <summary>
        /// Stores the FindContinue option that is used on the find operation.
        /// </summary>
        private object _objFindContinue = WdFindWrap.wdFindContinue;

        /// <summary>
        /// Gets or Sets the FindContinue option that is used on the find operation.
        /// </summary>
        public object FindContinue { get { return _objFindContinue; } set { _objFindContinue = value; } }

        /// <summary>
        /// Stores the Format option that is used on the find operation.
        /// </summary>
        private object _objFormat = false;

        /// <summary>
        /// Gets or Sets the Format option that is used on the find operation.
        /// </summary>
        public object Format { get { return _objFormat; } set { _objFormat = value; } }

        /// <summary>
        /// Stores the ReplaceWith option that is used on the find operation.
        /// </summary>
        private object _objReplaceWith = string.Empty;

        /// <summary>
        /// Gets or Sets the ReplaceWith option that is used on the find operation.
        /// </summary>
        public object ReplaceWith { get { return _objReplaceWith; } set { _objReplaceWith = value; } }

        /// <summary>
        /// Stores the ReplaceAll that is used on the find operation.
        /// </summary>
        private object _objReplaceAll = System.Type.Missing;

        /// <summary>
        /// Gets or Sets the ReplaceAll option that is used on the find operation.
        /// </summary>
        public object ReplaceAll { get { return _objReplaceAll; } set { _objReplaceAll = value; } }

        /// <summary>
        /// Stores the MatchKashida option that is used on the find operation.
        /// </summary>
        private object _objMatchKashida = System.Type.Missing;

        /// <summary>
        /// Gets or Sets the MatchKashida option that is used on the find operation.
        /// </summary>
        public object MatchKashida { get { return _objMatchKashida; } set { _objMatchKashida = value; } }

        /// <summary>
        /// Stores the MatchDiacritics option that is used on the find operation.
        /// </summary>
        private object _objMatchDiacritics = System.Type.Missing;

        /// <summary>
        /// Gets or Sets the MatchDiacritics option that is used on the find operation.
        /// </summary>
        public object MatchDiacritics { get { return _objMatchDiacritics; } set { _objMatchDiacritics = value; } }

        /// <summary>
        /// Stores the MatchAlefHamza option that is used on the find operation.
        /// </summary>
        private object _objMatchAlefHamza = System.Type.Missing;

        /// <summary>
        /// Gets or Sets the MatchAlefHamza option that is used on the find operation.
        /// </summary>
        public object MatchAlefHamza { get { return _objMatchAlefHamza; } set { _objMatchAlefHamza = value; } }

        /// <summary>
        /// Stores the MatchControl option that is used on the find operation.
        /// </summary>
        private object _objMatchControl = System.Type.Missing;

        /// <summary>
        /// Gets or Sets the MatchControl option that is used on the find operation.
        /// </summary>
        public object MatchControl { get { return _objMatchControl; } set { _objMatchControl = value; } }

        /// <summary>
        /// This procedure executes the actual Find/Replace operation.
        /// </summary>
        public bool Execute(SpecDocument document)
        {
            // Word's interop Find.Execute takes every argument as a ref object, which is why each
            // option is stored in an object field rather than a typed one. The arguments are
            // matched by position, so this order must follow Word's parameter list exactly. Fields
            // holding System.Type.Missing count as omitted, and Word uses its own default for
            // them. The search runs on the application's current Selection rather than on a range
            // inside the document, and a successful match moves that selection onto the found
            // text. The result is true only when a match was found. With the default Forward of
            // false the search runs backward from the selection, and wdFindContinue lets it wrap
            // past the start of the document.
            return document.Application.Selection.Find.Execute(ref _objFindText, ref _objMatchCase,
                ref _objMatchWholeWord, ref _objMatchWildcards, ref _objMatchSoundsLike, ref _objMatchAllWordForms,
                ref _objForward, ref _objFindContinue, ref _objFormat, ref _objReplaceWith, ref _objReplaceAll,
                ref _objMatchKashida, ref _objMatchDiacritics,
                ref _objMatchAlefHamza, ref _objMatchControl);
        }

        /// <summary>
        /// Sets the "FindWhat" and "Replace With" properties.
        /// </summary>
        /// <param name="strFind"></param>
        /// <param name="strReplace"></param>
        public void SetFindReplaceText(string strFind, string strReplace)
        {
            // Only the find and replace text change here. Every other option keeps the value set
            // by earlier calls, so a reused instance carries those options into the next Execute.
            _objFindText = strFind;
            // The eleventh argument passed to Word is its Replace parameter, which is fed from the
            // ReplaceAll field. While that field stays Missing, Word performs no replacement, so
            // this text has no effect until ReplaceAll is set to a WdReplace value.
            _objReplaceWith = strReplace;
        }

    }
}
