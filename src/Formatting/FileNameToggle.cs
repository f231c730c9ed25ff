/*
 * Renames the Word documents in one folder after their own Keywords and Title properties. Each
 * document is opened through Common.OpenDocument, its two properties are read and cleaned, and it
 * is closed unsaved before the file is copied to its new name and the old file deleted. The long
 * form is "keywords - title.ext" and the short form is "keywords.ext".
 */
using System;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    internal static class FileNameToggle
    {

        public static void ChangeFileName(SpecDocument specDocument, string strPath, bool bUseLongName)
        {
            foreach (string fName in Directory.GetFiles(strPath))
            {
                // Files whose name begins with a tilde, such as the owner files Word leaves beside
                // open documents, are skipped.
                if (fName[fName.LastIndexOf(Path.DirectorySeparatorChar) + 1] != '~')
                {
                    if (fName.ToUpper().EndsWith(@"DOC") || fName.ToUpper().EndsWith(@"DOCX"))
                    {
                        var document = Common.OpenDocument(specDocument, fName);

                        DocumentProperties properties = document.BuiltInDocumentProperties as DocumentProperties;
                        DocumentProperty titleProperty = properties[WdBuiltInProperty.wdPropertyTitle];
                        DocumentProperty keywordsProperty = properties[WdBuiltInProperty.wdPropertyKeywords];

                        var strTitle = titleProperty.Value.ToString();
                        var strKeyWords = keywordsProperty.Value.ToString();

                        // The extension keeps its original case, so "Spec.Docx" yields "Docx" and
                        // the renamed file keeps that spelling.
                        var extension = fName.Substring(fName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase) + 1);

                        strKeyWords = strKeyWords.Trim();
                        strTitle = StripBadCharacters(strTitle);
                        strKeyWords = StripBadCharacters(strKeyWords);

                        // The earlier stripping removed every dot, so "123456.78" reaches this
                        // point as "12345678" and then, being longer than six characters, becomes
                        // "123456.78" again.
                        strKeyWords = Common.StripSectionNumber(strKeyWords);

                        // Put the dot back between the section number groups.
                        if (strKeyWords.Length > 6)
                        {
                            strKeyWords = string.Format(@"{0}.{1}", strKeyWords.Substring(0, 6), strKeyWords.Substring(6));
                        }


                        // The document must be closed before the copy and delete below, and
                        // nothing read from it is written back.
                        document.Close(ref Common.WdDoNotSaveChanges, ref Common.TypeMissing,
                            ref Common.TypeMissing);

                        // Keywords are always required, while the title is only required for the
                        // long form; otherwise the file keeps its name.
                        if (!(string.IsNullOrEmpty(strKeyWords) || (bUseLongName && string.IsNullOrEmpty(strTitle))))
                        {
                            if (bUseLongName)
                            {
                                var strNewFileName = Path.Combine(strPath, string.Format(@"{0} - {1}.{2}", strKeyWords, strTitle, extension));

                                // An existing file with the target name is never overwritten, and
                                // the original then stays as it is.
                                if (!File.Exists(strNewFileName))
                                {
                                    File.Copy(fName, strNewFileName);
                                    File.Delete(fName);
                                }
                            }
                            else
                            {
                                var strNewFileName = Path.Combine(strPath, string.Format(@"{0}.{1}", strKeyWords, extension));

                                if (!File.Exists(strNewFileName))
                                {
                                    File.Copy(fName, strNewFileName);
                                    File.Delete(fName);
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Removes characters that Windows does not allow in file names, plus tabs, dots and
        /// quotation marks, so a title cannot add a second extension.
        /// </summary>
        private static string StripBadCharacters(string str)
        {
            str = str.Replace(@"\", "");
            str = str.Replace(@"/", "");
            str = str.Replace(@":", "");
            str = str.Replace(@"*", "");
            str = str.Replace(@"?", "");
            str = str.Replace(@"*", "");
            str = str.Replace(@"<", "");
            str = str.Replace(@">", "");
            str = str.Replace(@"|", "");
            str = str.Replace("\t", "");
            str = str.Replace(@".", "");
            str = str.Replace(@"“", "");
            str = str.Replace("\"", "");

            return str;
        }
    }
}
