/*
 * Static helpers for a Word add-in built on Word interop. They pass boxed enum values to COM
 * calls, move the selection and open documents, and copy font settings between Word's font dialog,
 * stored settings and Word Font objects. They also reformat section numbers, split text at a
 * length, hash local hardware identifiers, and build a HeaderFooter from the active document's
 * properties and UserSettings. Most methods reach Word through document.Application and its
 * Selection or ActiveDocument, so their effect depends on which document Word has active and where
 * the cursor is, not only on the argument passed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Ixmevik.Headers;
using Ixmevik.Settings;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using Font = Microsoft.Office.Interop.Word.Font;

namespace Ixmevik
{
    class Common
    {
        /// <summary>
        /// Looks up translated strings in the embedded SpecLanguage resources of this assembly;
        /// RetrieveTranslatedString is its only reader here.
        /// </summary>
        private static readonly ResourceManager LanguageManager = new ResourceManager("Ixmevik.Languages.SpecLanguage",
            System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Culture passed to every resource lookup, so translations come from the en-CA resources
        /// or, where missing, from the ResourceManager fallback chain.
        /// </summary>
        public static CultureInfo CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-CA");
        /// <summary>
        /// Word interop methods take optional arguments as ref object, so each enum or flag is
        /// boxed once into a static field that can be passed by reference on every call.
        /// </summary>
        public static object WdExtend = WdMovementType.wdExtend;
        public static object WdWord = WdUnits.wdWord;
        public static object WdStyleFooter = WdBuiltinStyle.wdStyleFooter;
        public static object WdStyleHeading1 = WdBuiltinStyle.wdStyleHeading1;
        public static object WdStyleHeading2 = WdBuiltinStyle.wdStyleHeading2;
        public static object WdStyleHeading3 = WdBuiltinStyle.wdStyleHeading3;
        public static object WdStyleHeading4 = WdBuiltinStyle.wdStyleHeading4;
        public static object WdStyleHeading5 = WdBuiltinStyle.wdStyleHeading5;
        public static object WdStyleHeading6 = WdBuiltinStyle.wdStyleHeading6;
        public static object WdStyleHeading7 = WdBuiltinStyle.wdStyleHeading7;
        public static object WdStyleHeading8 = WdBuiltinStyle.wdStyleHeading8;
        public static object WdStyleNormal = WdBuiltinStyle.wdStyleNormal;
        public static object WdAlignParagraphCenter = WdParagraphAlignment.wdAlignParagraphCenter;
        public static object WdFieldFileName = WdFieldType.wdFieldFileName;
        public static object WdFieldDate = WdFieldType.wdFieldDate;
        public static object WdFieldNumPages = WdFieldType.wdFieldNumPages;
        public static object WdFieldPage = WdFieldType.wdFieldPage;
        public static object WdStyleHeader = WdBuiltinStyle.wdStyleHeader;
        public static object WdTabLeaderSpaces = WdTabLeader.wdTabLeaderSpaces;
        public static object WdListApplyToWholeList = WdListApplyTo.wdListApplyToWholeList;
        public static object TrueObject = true;
        public static object WdCharacter = WdUnits.wdCharacter;
        public static object WdParagraph = WdUnits.wdParagraph;
        public static object WdCollapseEnd = WdCollapseDirection.wdCollapseEnd;
        public static object WdCollapseStart = WdCollapseDirection.wdCollapseStart;
        /// <summary>
        /// Passed for any interop argument left at Word's default.
        /// </summary>
        public static object TypeMissing = System.Type.Missing;
        public static object WdAlignTabRight = WdTabAlignment.wdAlignTabRight;
        public static object WdAlignTabCenter = WdTabAlignment.wdAlignTabCenter;
        public static object WdTabLeaderDots = WdTabLeader.wdTabLeaderDots;
        public static object WdDoNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
        public static object WdUnitCharacter = WdUnits.wdCharacter;
        public static object WdSaveChanges = WdSaveOptions.wdSaveChanges;
        public static object WdStory = WdUnits.wdStory;
        public static object WdMove = WdMovementType.wdMove;

        /// <summary>
        /// Packs the channels into one ARGB int, alpha in the top byte. For example, A=255, R=16,
        /// G=32, B=48 gives 0xFF102030, which is negative as an int because the alpha high bit is
        /// set.
        /// </summary>
        public static int ColorToInt(System.Windows.Media.Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | (color.B << 0);
        }

        /// <summary>
        /// Reverses ColorToInt: each shift brings a channel to the low byte and the byte cast drops
        /// the higher bits, so 0xFF102030 yields A=255, R=16, G=32, B=48 again.
        /// </summary>
        public static System.Windows.Media.Color IntToColor(int  color)
        {
            var a = (byte)(color >> 24);
            var r = (byte)(color >> 16);
            var g = (byte)(color >> 8);
            var b = (byte)(color >> 0);
            return System.Windows.Media.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Moves the cursor to the start of the whole story without selecting, using the shared
        /// WdStory and WdMove values.
        /// </summary>
        public static void HomeKey(SpecDocument document)
        {
            document.Application.Selection.HomeKey(ref WdStory, ref WdMove);
        }

        public static void EndKey(SpecDocument document)
        {
            document.Application.Selection.EndKey(ref WdStory, ref WdMove);
        }

        /// <summary>
        /// Clears both the search and replacement formatting of the selection's Find object, so a
        /// later find or replace does not keep format criteria from an earlier one.
        /// </summary>
        public static void ClearFormatting(SpecDocument document)
        {
            document.Application.Selection.Find.ClearFormatting();
            document.Application.Selection.Find.Replacement.ClearFormatting();
        }
        /// <summary>
        /// Returns an empty range at position 0 of the application's active document; the same
        /// boxed zero is passed as both start and end.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Range RetrieveDocumentRange(SpecDocument document)
        {
            object start = 0;
            return document.Application.ActiveDocument.Range(ref start, ref start);
        }
        /// <summary>
        /// Keeps only word characters, dots, at signs and hyphens. For example, "a b/c.d" becomes
        /// "abc.d".
        /// </summary>
        public static string CleanString(string strIn)
        {
            // Replace invalid characters with empty strings.
            return Regex.Replace(strIn, @"[^\w\.@-]", "");
        }

        /// <summary>
        /// Removes spaces, dots and carriage returns, so "12 34 56.7\r" becomes "1234567"; this
        /// undoes the spacing that ParseSectionNumber adds.
        /// </summary>
        public static string StripSectionNumber(string strSectionNumber)
        {
            strSectionNumber = strSectionNumber.Replace(" ", "");
            strSectionNumber = strSectionNumber.Replace(".", "");
            strSectionNumber = strSectionNumber.Replace("\r", "");
            return strSectionNumber;
        }

        /// <summary>
        /// Arguments follow Word's Documents.Open order: file name, then ConfirmConversions,
        /// ReadOnly and AddToRecentFiles set to false, passwords left default, Revert false, and
        /// the rest left default.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Document OpenDocument(SpecDocument document, string strFileName)
        {
            object objFileName = strFileName;
            object objFalse = false;
            return document.Application.Documents.Open(ref objFileName, ref objFalse, ref objFalse, ref objFalse, ref TypeMissing, ref TypeMissing,
                        ref objFalse, ref TypeMissing, ref TypeMissing, ref TypeMissing,
                        ref TypeMissing, ref TypeMissing, ref TypeMissing, ref TypeMissing, ref TypeMissing, ref TypeMissing);
        }

        /// <summary>
        /// Returns null when the key is absent from the resources.
        /// </summary>
        public static string RetrieveTranslatedString(string str)
        {
            return LanguageManager.GetString(str, CurrentCulture);
        }

        /// <summary>
        /// Scans every style and compares NameLocal exactly, so the match is case-sensitive and
        /// uses the localized name.
        /// </summary>
        public static bool StyleExists(Microsoft.Office.Interop.Word.Styles styles, string strStyleName)
        {
            return styles.Cast<Microsoft.Office.Interop.Word.Style>().Any(style => (style).NameLocal == strStyleName);
        }

        /// <summary>
        /// First throws InvalidOperationException when no style matches, so callers should check
        /// StyleExists first.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Style RetrieveStyle(Microsoft.Office.Interop.Word.Styles styles, string strStyleName)
        {
            return styles.Cast<Microsoft.Office.Interop.Word.Style>().First(style => style.NameLocal == strStyleName);
        }

        /// <summary>
        /// Usable text width in points from the first section only, e.g. 612 page width minus 72
        /// and 72 margins gives 468; later sections with other page setups are ignored.
        /// </summary>
        public static float RetrieveTextWidth(Microsoft.Office.Interop.Word.Document document)
        {
            var pageSetup = document.Sections.First.PageSetup;
            return pageSetup.PageWidth - pageSetup.LeftMargin - pageSetup.RightMargin;
        }

        /// <summary>
        /// Regroups a digit run into pairs once spaces are removed. A string longer than 5
        /// characters whose last character has a code from 47 to 57 ('/' or a digit) is split.
        /// "123456" gives "12 34 56", "1234567" gives "12 34 56.7", and "123456789" gives "12 34
        /// 56.78" because at most two characters follow the dot. Other strings come back with only
        /// their spaces removed.
        /// </summary>
        public static string ParseSectionNumber(string str)
        {
            str = str.Replace(" ", "");
            if ((str.Length > 5) && (str[str.Length - 1] > 46) && (str[str.Length - 1] < 58))
            {
                if(str.Length>6)
                    return string.Format("{0} {1} {2}.{3}",
                        str.Substring(0, 2), str.Substring(2, 2),str.Substring(4, 2),str.Substring(6, Math.Min(2, str.Length - 6)));
                return string.Format("{0} {1} {2}",str.Substring(0,2), str.Substring(2,2),str.Substring(4,2));
            }
            return str;
        }

        /// <summary>
        /// Splits at word boundaries so the left part stays under nCount characters. bSplitRight
        /// chooses which part is returned.
        /// </summary>
        public static string SplitString(string str, int nCount, bool bSplitRight)
        {
            // Null or empty input gives an empty string for either side.
            if(string.IsNullOrEmpty(str))
                return String.Empty;
            var strLeft = String.Empty;
            var strRight = String.Empty;
            // A string that already fits is entirely left text, so the right side is empty.
            if (str.Length <= nCount)
                return bSplitRight ? String.Empty : str;
            var remaining = new StringBuilder(str);
            var word = new StringBuilder();
            // Peels one space-delimited word at a time off remaining. For "alpha beta gamma" with
            // nCount 8, "alpha" fits (0+5<8) and strLeft becomes "alpha ". Then "beta" would reach
            // 6+4=10, so strRight becomes "beta gamma". The left part keeps its trailing space. If
            // the first word alone reaches nCount, the left part is empty and the right part is
            // the whole string.
            while(remaining.Length >0)
            {
                word.Length = 0;
                while((remaining.Length>0)&&(remaining[0]!=' '))
                {
                    word.Append(remaining[0]);
                    remaining.Remove(0, 1);
                }
                if((strLeft.Length+word.Length)>=nCount)
                {
                    strRight = string.Format("{0}{1}", word, remaining);
                    break;
                }
                // Stops after the final word, when no separator remains to remove.
                if(remaining.Length==0)
                    break;
                // Drops the separating space from remaining and keeps it on the word appended to
                // strLeft.
                remaining.Remove(0,1);
                word.Append(' ');
                strLeft += word.ToString();
            }
            return bSplitRight ? strRight : strLeft;
        }

        /// <summary>
        /// Types "Page " and a PAGE field at the selection, optionally followed by the translated
        /// "of" and a NUMPAGES field.
        /// </summary>
        public static void CreatePageNumberField(Microsoft.Office.Interop.Word.Selection currentSelection, Font fontPageNumber, bool bShowPages)
        {
            object objWordCount = 2;
            currentSelection.TypeText("Page ");
            currentSelection.Fields.Add(currentSelection.Range, ref WdFieldPage, ref TypeMissing, ref TypeMissing);
            if(bShowPages)
            {
                currentSelection.TypeText(string.Format(" {0} ", RetrieveTranslatedString("of")));
                currentSelection.Fields.Add(currentSelection.Range, ref WdFieldNumPages, ref TypeMissing, ref TypeMissing);
                // With the page total shown, the selection is extended two more words to the left,
                // so the font below covers the extra text as well.
                currentSelection.MoveLeft(ref WdWord, ref objWordCount, ref WdExtend);
            }
            // Extends the selection leftward over the text just inserted so the page-number font
            // can be applied to it.
            currentSelection.MoveLeft(ref WdWord, ref objWordCount, ref WdExtend);
            currentSelection.Font = fontPageNumber;
            // Collapsing to the end and resetting the font keeps later typing at this position
            // from inheriting the page-number formatting.
            currentSelection.Collapse(ref WdCollapseEnd);
            currentSelection.Font.Reset();
        }

        /// <summary>
        /// Reads the font dialog's settings by late-bound property name, since these dialog
        /// properties are not exposed through the typed Dialog interface, and copies them into a
        /// new Word Font.
        /// </summary>
        public static Font RetrieveFontFromWordFontDialog(Dialog dlg, ref System.Drawing.Color color)
        {
            Font fontPageNumber = new Font
            {
                AllCaps = Convert.ToInt32(Interaction.CallByName(dlg, "AllCaps", CallType.Get)),
                Animation = (WdAnimation)Convert.ToInt32(Interaction.CallByName(dlg, "Animations", CallType.Get)),
                Bold = Convert.ToInt32(Interaction.CallByName(dlg, "Bold", CallType.Get)),
                BoldBi = Convert.ToInt32(Interaction.CallByName(dlg, "BoldBi", CallType.Get)),
                Color = (WdColor)Convert.ToInt32(Interaction.CallByName(dlg, "Color", CallType.Get)),
                DoubleStrikeThrough = Convert.ToInt32(Interaction.CallByName(dlg, "DoubleStrikeThrough", CallType.Get)),
                Emboss = Convert.ToInt32(Interaction.CallByName(dlg, "Emboss", CallType.Get)),
                Engrave = Convert.ToInt32(Interaction.CallByName(dlg, "Engrave", CallType.Get)),
                Hidden = Convert.ToInt32(Interaction.CallByName(dlg, "Hidden", CallType.Get)),
                Italic = Convert.ToInt32(Interaction.CallByName(dlg, "Italic", CallType.Get)),
                ItalicBi = Convert.ToInt32(Interaction.CallByName(dlg, "ItalicBi", CallType.Get)),
                Kerning = Convert.ToSingle(Interaction.CallByName(dlg, "Kerning", CallType.Get)),
                Name = Interaction.CallByName(dlg, "Font", CallType.Get).ToString(),
                Outline = Convert.ToInt32(Interaction.CallByName(dlg, "Outline", CallType.Get)),
                Scaling =
                    Convert.ToInt32(Interaction.CallByName(dlg, "Scale", CallType.Get).ToString().Replace("%", "")),
                Shadow = Convert.ToInt32(Interaction.CallByName(dlg, "Shadow", CallType.Get)),
                SmallCaps = Convert.ToInt32(Interaction.CallByName(dlg, "SmallCaps", CallType.Get)),
                StrikeThrough = Convert.ToInt32(Interaction.CallByName(dlg, "StrikeThrough", CallType.Get)),
                Subscript = Convert.ToInt32(Interaction.CallByName(dlg, "Subscript", CallType.Get)),
                Superscript = Convert.ToInt32(Interaction.CallByName(dlg, "Superscript", CallType.Get)),
                UnderlineColor =
                    (WdColor)Convert.ToInt32(Interaction.CallByName(dlg, "UnderlineColor", CallType.Get))
            };
            // Spacing and Position come back as text with a unit after a space; only the part
            // before the first space is converted to a number.
            var spacing = Interaction.CallByName(dlg, "Spacing", CallType.Get).ToString();
            spacing = spacing.Substring(0, spacing.IndexOf(" ", StringComparison.Ordinal));
            var position = Interaction.CallByName(dlg, "Position", CallType.Get).ToString();
            position = position.Substring(0, position.IndexOf(" ", StringComparison.Ordinal));
            fontPageNumber.Spacing = Convert.ToSingle(spacing);
            fontPageNumber.Position = Convert.ToInt32(position);
            fontPageNumber.Size = Convert.ToSingle(Interaction.CallByName(dlg, "Points", CallType.Get).ToString());
            // If the Underline value cannot be read or converted, a single underline is used
            // instead.
            try
            {
                fontPageNumber.Underline =
                    (WdUnderline)Convert.ToInt32(Interaction.CallByName(dlg, "Underline", CallType.Get));
            }
            catch
            {
                fontPageNumber.Underline = WdUnderline.wdUnderlineSingle;
            }
            return fontPageNumber;
        }

        static public void LogErrorMessage(string str)
        {
        }

        static public void LogDebugMessage(string str)
        {
        }
        /// <summary>
        /// Pushes a Font's values into the font dialog by late-bound property name, the reverse of
        /// RetrieveFontFromWordFontDialog. Underline is always set to none and underline colour to
        /// black, whatever the font holds.
        /// </summary>
        public static void UpdateWordFontDialogFont(Dialog dlg, Font font)
        {
            Interaction.CallByName(dlg, "AllCaps", CallType.Let, font.AllCaps);
            Interaction.CallByName(dlg, "Animations", CallType.Let, font.Animation);
            Interaction.CallByName(dlg, "Bold", CallType.Let, font.Bold);
            Interaction.CallByName(dlg, "BoldBi", CallType.Let, font.BoldBi);
            Interaction.CallByName(dlg, "Color", CallType.Let, font.Color);
            Interaction.CallByName(dlg, "DoubleStrikeThrough", CallType.Let, font.DoubleStrikeThrough);
            Interaction.CallByName(dlg, "Emboss", CallType.Let, font.Emboss);
            Interaction.CallByName(dlg, "Engrave", CallType.Let, font.Engrave);
            Interaction.CallByName(dlg, "Hidden", CallType.Let, font.Hidden);
            Interaction.CallByName(dlg, "Italic", CallType.Let, font.Italic);
            Interaction.CallByName(dlg, "ItalicBi", CallType.Let, font.ItalicBi);
            Interaction.CallByName(dlg, "Kerning", CallType.Let, font.Kerning);
            Interaction.CallByName(dlg, "Font", CallType.Let, font.Name);
            Interaction.CallByName(dlg, "Outline", CallType.Let, font.Outline);
            Interaction.CallByName(dlg, "Shadow", CallType.Let, font.Shadow);
            Interaction.CallByName(dlg, "Points", CallType.Let, font.Size);
            Interaction.CallByName(dlg, "SmallCaps", CallType.Let, font.SmallCaps);
            Interaction.CallByName(dlg, "StrikeThrough", CallType.Let, font.StrikeThrough);
            Interaction.CallByName(dlg, "Subscript", CallType.Let, font.Subscript);
            Interaction.CallByName(dlg, "Superscript", CallType.Let, font.Superscript);
            Interaction.CallByName(dlg, "Underline", CallType.Let, WdUnderline.wdUnderlineNone);
            Interaction.CallByName(dlg, "UnderlineColor", CallType.Let, WdColor.wdColorBlack);
            Interaction.CallByName(dlg, "Position", CallType.Let, font.Position);
            Interaction.CallByName(dlg, "Scale", CallType.Let, font.Scaling);
            Interaction.CallByName(dlg, "Spacing", CallType.Let, font.Spacing);
        }


        /// <summary>
        /// Resets an existing Font to fixed defaults: 11 pt Times New Roman, black, 100% scaling,
        /// and every effect, spacing and position set to zero or none.
        /// </summary>
        public static void CreateMicrosoftWordFont(ref Font font)
        {
            font.AllCaps = 0;
            font.Animation = WdAnimation.wdAnimationNone;
            font.Bold = 0;
            font.BoldBi = 0;
            font.Color = WdColor.wdColorBlack;
            font.DoubleStrikeThrough = 0;
            font.Emboss = 0;
            font.EmphasisMark = WdEmphasisMark.wdEmphasisMarkNone;
            font.Engrave = 0;
            font.Hidden = 0;
            font.Italic = 0;
            font.ItalicBi = 0;
            font.Kerning = 0f;
            font.Name = "Times New Roman";
            font.Outline = 0;
            font.Position = 0;
            font.Scaling = 100;
            font.Shadow = 0;
            font.Size = 11f;
            font.SmallCaps = 0;
            font.Spacing = 0f;
            font.StrikeThrough = 0;
            font.Subscript = 0;
            font.Superscript = 0;
            font.Underline = WdUnderline.wdUnderlineNone;
            font.UnderlineColor = WdColor.wdColorBlack;
        }

        /// <summary>
        /// Builds a Word Font from a stored SerializableFont, casting its numeric fields to Word
        /// enums and floats. Color and UnderlineColor are always black, whatever the stored font
        /// holds.
        /// </summary>
        public static Font CreateMicrosoftWordFont(Formatting.SerializableFont f)
        {
            Font font = new Font
            {
                AllCaps = f.AllCaps,
                Animation = (WdAnimation)f.Animation,
                Bold = f.Bold,
                BoldBi = f.BoldBi,
                Color = WdColor.wdColorBlack,
                DoubleStrikeThrough = f.DoubleStrikeThrough,
                Emboss = f.Emboss,
                EmphasisMark = (WdEmphasisMark)f.EmphasisMark,
                Engrave = f.Engrave,
                Hidden = f.Hidden,
                Italic = f.Italic,
                ItalicBi = f.ItalicBi,
                Kerning = (float)f.Kerning,
                Name = f.Name,
                Outline = f.Outline,
                Position = f.Position,
                Scaling = f.Scaling,
                Shadow = f.Shadow,
                Size = (float)f.FontSize,
                SmallCaps = f.SmallCaps,
                Spacing = (float)f.Spacing,
                StrikeThrough = f.StrikeThrough,
                Subscript = f.Subscript,
                Superscript = f.Superscript,
                Underline = (WdUnderline)f.Underline,
                UnderlineColor = WdColor.wdColorBlack
            };
            return font;
        }

        /// <summary>
        /// Builds a fingerprint of the machine on every read. The serial numbers of non-USB disk
        /// drives are joined, followed by the MAC addresses of network adapters that are not from
        /// Microsoft and whose PNP device ID does not start with ROOT\. That text is UTF-16
        /// encoded, hashed with SHA-256 and returned as a 44-character Base64 string, so the result
        /// changes when those drives or adapters change.
        /// </summary>
        public static string HardwareKey
        {
            get
            {
                try
                {
                    string strKeyP1 = string.Empty;
                    string strKeyP2 = string.Empty;
                    ManagementObjectSearcher searcher1 = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType != 'USB'");
                    ManagementObjectSearcher searcher2 = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE  Manufacturer != 'Microsoft' AND NOT PNPDeviceID LIKE 'ROOT\\\\%'");
                    // Sorting by the WMI Index keeps the concatenation order, and so the hash, the
                    // same between calls when the hardware is unchanged.
                    List<ManagementObject> queryCollection1 = (from ManagementObject p in searcher1.Get() orderby Convert.ToUInt32(p.Properties["Index"].Value) select p).ToList();
                    List<ManagementObject> queryCollection2 = (from ManagementObject p in searcher2.Get() orderby Convert.ToUInt32(p.Properties["Index"].Value) select p).ToList();
                    foreach (ManagementObject mo in queryCollection1)
                    {
                        // Devices with no serial number or MAC address are skipped rather than
                        // adding text.
                        if (mo.Properties["SerialNumber"].Value != null)
                            strKeyP1 += mo.Properties["SerialNumber"].Value.ToString();
                    }

                    foreach (ManagementObject mo in queryCollection2)
                    {
                        if (mo.Properties["MACAddress"].Value != null)
                            strKeyP2 += mo.Properties["MACAddress"].Value.ToString();
                    }


                    SHA256Managed sha2 = new SHA256Managed();
                    UnicodeEncoding UE = new UnicodeEncoding();
                    byte[] hashValue2 = sha2.ComputeHash(UE.GetBytes(strKeyP1 + strKeyP2));
                    string str2 = Convert.ToBase64String(hashValue2);
                    return str2;
                }
                catch (Exception ex)
                {

                    // Any WMI or hashing failure is shown to the user, and an empty key is
                    // returned instead of throwing.
                    MessageBox.Show(
                       string.Format("HardwareKey: Exception occured retrieving - {0} ",
                                     ex.Message));
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// Builds the header and footer description from the active document's Title and Keywords
        /// properties plus UserSettings.CurrentSettings. Title becomes the project name and
        /// Keywords the project number.
        /// </summary>
        public static Headers.HeaderFooter CreateZalvedorHeaderFooter(SpecDocument document)
        {
            var properties = document.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;
            
            DocumentProperty title = properties[WdBuiltInProperty.wdPropertyTitle];
            DocumentProperty keywords = properties[WdBuiltInProperty.wdPropertyKeywords];

            string strProjectName = title.Value.ToString();
            string strProjectNumber = keywords.Value.ToString();


            // When Keywords is empty, the project number falls back to the title minus its last
            // four characters, e.g. "ABCDEFGH" gives "ABCD"; titles of four characters or fewer
            // are not used this way.
            if (string.IsNullOrEmpty(strProjectNumber) && !string.IsNullOrEmpty(strProjectName) && (strProjectName.Length > 4))
                    strProjectNumber = strProjectName.Substring(0,strProjectName.Length-4);
           
            // Fixed defaults are applied after the fallback, so an empty title leaves the number
            // at "000000" unless Keywords was set.
            if (string.IsNullOrEmpty(strProjectName))
                strProjectName = "ASSOCIATED SECTION";

            if (string.IsNullOrEmpty(strProjectNumber))
                    strProjectNumber = "000000";


            // The fourth argument is the inverse of the simplex setting, so simplex off passes
            // true.
            var headerFooter = new Headers.HeaderFooter(strProjectName,
                                                strProjectNumber,
                                                UserSettings.CurrentSettings.HeaderSplitCount,
                                                !UserSettings.CurrentSettings.HeaderSimplex,
                                                UserSettings.CurrentSettings.HeaderUseSectionPrefix)
            {
                FooterCenter = UserSettings.CurrentSettings.HeaderFooterCenterText,
                FooterLeft = UserSettings.CurrentSettings.HeaderFooterLeftText,
                FooterRight = UserSettings.CurrentSettings.HeaderFooterRightText,
                FooterTextFont = UserSettings.CurrentSettings.HeaderFooterText.Font,
                HeaderDate = UserSettings.CurrentSettings.HeaderProjectDate,
                ShowFooter = UserSettings.CurrentSettings.HeaderIncludeFooter
            };
            // CSC style takes precedence over CSI, which takes precedence over NMS. Only one
            // format flag ends up true, and if no style setting is on the flags keep whatever the
            // HeaderFooter constructor set.
            if (UserSettings.CurrentSettings.HeaderCscStyle)
            {
                headerFooter.IsCscFormat = true;
                headerFooter.IsCsiFormat = false;
                headerFooter.IsNmsFormat = false;
               
            }
            else
                if (UserSettings.CurrentSettings.HeaderCsiStyle)
                {
                    headerFooter.IsCsiFormat = true;
                    headerFooter.IsCscFormat = false;
                    headerFooter.IsNmsFormat = false;
                    
                }
                else
                    if (UserSettings.CurrentSettings.HeaderNmsStyle)
                    {
                        headerFooter.IsNmsFormat = true;
                        headerFooter.IsCsiFormat = false;
                        headerFooter.IsCscFormat = false;
                        // NMS format turns the footer off, overriding the ShowFooter value set
                        // from settings in the initializer above.
                        headerFooter.ShowFooter = false;
                    }

            // Fonts, text case, separators, page X of Y and the four project text lines are copied
            // straight from settings. UseSection is set again from the same setting passed to the
            // constructor.
            headerFooter.PageNumberFont = UserSettings.CurrentSettings.HeaderPageNumber.Font;
            headerFooter.ProjectFourFont = UserSettings.CurrentSettings.HeaderProjectFour.Font;
            headerFooter.ProjectOneFont = UserSettings.CurrentSettings.HeaderProjectOne.Font;
            headerFooter.ProjectThreeFont = UserSettings.CurrentSettings.HeaderProjectThree.Font;
            headerFooter.ProjectTwoFont = UserSettings.CurrentSettings.HeaderProjectTwo.Font;
            headerFooter.ProjectInfoCase = UserSettings.CurrentSettings.PartsTextCaseType;
            headerFooter.SectionNameCase = UserSettings.CurrentSettings.ArticlesTextCaseType;
            headerFooter.SectionNameFont = UserSettings.CurrentSettings.HeaderSectionName.Font;
            headerFooter.SectionNumberFont = UserSettings.CurrentSettings.HeaderSectionNumber.Font;
            headerFooter.ShowFooterSeparator = UserSettings.CurrentSettings.HeaderAddFooterLineSeparator;
            headerFooter.ShowPages = UserSettings.CurrentSettings.HeaderAddPageXofY;
            headerFooter.UseSection = UserSettings.CurrentSettings.HeaderUseSectionPrefix;
            headerFooter.ShowHeaderLines = UserSettings.CurrentSettings.HeaderAddHorizontalLines;
            headerFooter.HeaderLineOne = UserSettings.CurrentSettings.HeaderProjectTextLineOne;
            headerFooter.HeaderLineTwo = UserSettings.CurrentSettings.HeaderProjectTextLineTwo;
            headerFooter.HeaderLineThree = UserSettings.CurrentSettings.HeaderProjectTextLineThree;
            headerFooter.HeaderLineFour = UserSettings.CurrentSettings.HeaderProjectTextLineFour;
            return headerFooter;
        }

       
    }
}
