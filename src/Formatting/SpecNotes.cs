/*
 * Controls whether spec notes, the text in the SpecNote and SpecNoteEnv styles, are shown on
 * screen, printed or removed. Visibility and Printable switch Word's show-hidden-text and
 * print-hidden-text options. When turning either off, they also make sure both styles carry hidden
 * font, which is what lets those options apply to the notes. Neither method clears that flag
 * again, so turning notes back on relies on the option alone, while DeleteNotes searches by style
 * and deletes each match.
 */
using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    sealed class SpecNotes
    {
        public static void Visibility(SpecDocument specDocument, bool bVisible)
        {
            Common.LogDebugMessage("Updating visibility");

            if (bVisible)
            {
                Common.LogDebugMessage("showing hidden text from the active window");
                specDocument.Application.ActiveWindow.View.ShowHiddenText = true;
            }
            else
            {
                Common.LogDebugMessage("hiding text from the active window");
                specDocument.Application.ActiveWindow.View.ShowHiddenText = false;

                Common.LogDebugMessage("setting showall to false");
                // ShowAll is turned off as well, because with all formatting marks shown Word
                // displays hidden text whatever ShowHiddenText says.
                specDocument.Application.ActiveWindow.View.ShowAll = false;

                Common.LogDebugMessage("cycling through styles");
                foreach (Style specDocStyle in specDocument.Application.ActiveDocument.Styles)
                {
                    if (specDocStyle.NameLocal == "SpecNote")
                    {
                        Common.LogDebugMessage("found specnote, setting it to 1");
                        // Only a style whose Hidden is 0 is changed; one already hidden, which
                        // Word reports as -1, is left as is.
                        if (specDocStyle.Font.Hidden == 0)
                        {
                            specDocStyle.Font.Hidden = 1;
                        }
                    }

                    if (specDocStyle.NameLocal == "SpecNoteEnv")
                    {
                        Common.LogDebugMessage("found specnote env, setting it to 1");
                        if (specDocStyle.Font.Hidden == 0)
                        {
                            specDocStyle.Font.Hidden = 1;
                        }
                    }
                }
            }
        }

        public static void Printable(SpecDocument specDocument, bool bPrintable)
        {
            if (bPrintable)
            {
                if (specDocument == null)
                {
                    Common.LogErrorMessage("Specdocument is null");
                }
                if (specDocument.Application == null)
                {
                    Common.LogErrorMessage("Application is null");
                }
                if (specDocument.Application.Options == null)
                {
                    Common.LogErrorMessage("Options are null");
                }
                Common.LogDebugMessage("Setting the printable hiddent text to true");
                // PrintHiddenText is an application-wide option, so it applies to every document
                // printed from this Word instance, not just this one.
                specDocument.Application.Options.PrintHiddenText = true;
            }
            else
            {
                Common.LogDebugMessage("Setting the print hidden text to false");
                specDocument.Application.Options.PrintHiddenText = false;

                Common.LogDebugMessage("Cycling through styles");
                // Same style pass as in Visibility: the notes must carry hidden font for the print
                // option to leave them out.
                foreach (Style specDocStyle in specDocument.Application.ActiveDocument.Styles)
                {
                    if (specDocStyle.NameLocal == "SpecNote")
                    {
                        Common.LogDebugMessage("Found specnote (print)");
                        if (specDocStyle.Font.Hidden == 0)
                        {
                            specDocStyle.Font.Hidden = 1;
                        }
                    }

                    if (specDocStyle.NameLocal == "SpecNoteEnv")
                    {
                        Common.LogDebugMessage("Found specnote env (print)");
                        if (specDocStyle.Font.Hidden == 0)
                        {
                            specDocStyle.Font.Hidden = 1;
                        }
                    }
                }
            }
        }

        public static void DeleteNotes(SpecDocument document)
        {
            var findObject = new FindExecute();
            // The current show-hidden-text setting is saved, forced on so hidden notes can be
            // found and selected, and restored after both styles are processed.
            var bOriginalVisibility = document.Application.ActiveWindow.View.ShowHiddenText;

            findObject.Format = true;
            findObject.Forward = true;

            // Empty find and replace text, so each search matches on the style alone.
            findObject.SetFindReplaceText(string.Empty, string.Empty);
            document.Application.ActiveWindow.View.ShowHiddenText = true;
            
            // Loop through the styles to get to the specnote styles
            foreach (Style specDocStyle in document.Application.ActiveDocument.Styles)
            {
                if (specDocStyle.NameLocal == "SpecNote" || specDocStyle.NameLocal == "SpecNoteEnv")
                {
                    // The Style object itself, boxed for the ref parameter, is handed to Find as
                    // the style to match.
                    object style = specDocStyle;
                    object count = 0;
                    Common.HomeKey(document);
                    Common.ClearFormatting(document);
                    document.Application.Selection.Find.set_Style(ref style);

                    // Each successful search selects the next note, which is deleted before
                    // searching again; the loop ends when Execute returns false.
                    while (findObject.Execute(document))
                    {
                        document.Application.Selection.Delete(ref Common.WdCharacter, ref count);
                    }
                }
            }

            document.Application.ActiveWindow.View.ShowHiddenText = bOriginalVisibility;
        }
    }
}
