/*
 * Holds Word font settings as plain int, double and string properties so they can be serialized,
 * and converts them to and from a Word Font object through the Font property. The getter builds a
 * new COM Font from the stored values, and the setter copies a live Font's values back into the
 * properties. Word enum values such as Color, Animation, EmphasisMark and Underline are kept as
 * their int codes and cast back on the way out. Doubles are narrowed to float for Kerning, Spacing
 * and Size. The constructor sets the values a fresh instance serializes and converts with.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Runtime.InteropServices;

namespace Ixmevik {
    [Serializable]
    internal class SerializableFont {

        public int AllCaps { get; set; }
        public int Animation { get; set; }
        public int Bold { get; set; }
        public int BoldBi { get; set; }
        public int Color { get; set; }
        public int DiacriticColor { get; set; }
        public int DoubleStrikeThrough { get; set; }
        public int Emboss { get; set; }
        public int EmphasisMark { get; set; }
        public int Engrave { get; set; }
        public int Hidden { get; set; }
        public int Italic { get; set; }
        public int ItalicBi { get; set; }
        public Double Kerning { get; set; }
        public string Name { get; set; }
        public int Outline { get; set; }
        public int Scaling { get; set; }
        public int Shadow { get; set; }
        public int SmallCaps { get; set; }
        public int StrikeThrough { get; set; }
        public int Subscript { get; set; }
        public int Superscript { get; set; }
        public int UnderlineColor { get; set; }
        public Double Spacing { get; set; }
        public int Position { get; set; }

        /// <summary>
        /// FontSize is what maps to Word's Font.Size in both directions; this backing field is read
        /// and written only through FontSize.
        /// </summary>
        private Double _Size;
        public Double FontSize { get { return _Size; } set { _Size = value; } }

        private int _UnderlineStyle;
        public int Underline { get { return _UnderlineStyle; } set { _UnderlineStyle = value; } }

        /// <summary>
        /// Each read creates a separate COM Font, so changes made to the returned object are not
        /// stored here; to keep them, assign that object back through the setter.
        /// </summary>
        public Microsoft.Office.Interop.Word.Font Font {
            get {
                // Instantiates the COM class registered under this CLSID and casts it to Word's
                // Font interface; the cast throws if the created object does not implement that
                // interface.
                Microsoft.Office.Interop.Word.Font f = (Microsoft.Office.Interop.Word.Font)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("000209F5-0000-0000-C000-000000000046")));
                f.AllCaps = this.AllCaps;
                f.Animation = (WdAnimation)this.Animation;
                f.Bold = this.Bold;
                f.BoldBi = this.BoldBi;
                f.Color = (WdColor)this.Color;
                f.DoubleStrikeThrough = this.DoubleStrikeThrough;
                f.Emboss = this.Emboss;
                f.EmphasisMark = (WdEmphasisMark)this.EmphasisMark;
                f.Engrave = this.Engrave;
                f.Hidden = this.Hidden;
                f.Italic = this.Italic;
                f.ItalicBi = this.ItalicBi;
                // Stored doubles are narrowed to float on the way out, for example the default
                // FontSize 11.0 becomes Size 11f.
                f.Kerning = (float)this.Kerning;
                f.Name = this.Name;
                f.Outline = this.Outline;
                f.Scaling = this.Scaling;
                f.Shadow = this.Shadow;
                f.SmallCaps = this.SmallCaps;
                f.StrikeThrough = this.StrikeThrough;
                f.Subscript = this.Subscript;
                f.Superscript = this.Superscript;
                f.UnderlineColor = (WdColor)this.UnderlineColor;
                f.Spacing = (float)this.Spacing;
                f.Position = this.Position;
                f.Size = (float)this.FontSize;
                // The underline assignment comes last and sits in its own try, so an exception
                // there still leaves every property set above on the returned font.
                try {
                    f.Underline = (WdUnderline)this.Underline;
                }
                catch {
                    f.Underline = WdUnderline.wdUnderlineSingle; //Hack to fix Underline Style issue
                }
                return f;
            }
            // Enum properties are stored as their int codes, so they come back unchanged through
            // the getter's casts, and Word's float values widen to double without loss.
            set {
                this.AllCaps = value.AllCaps;
                this.Animation = (int)value.Animation;
                this.Bold = value.Bold;
                this.BoldBi = value.BoldBi;
                this.Color = (int)value.Color;
                this.DoubleStrikeThrough = value.DoubleStrikeThrough;
                this.Emboss = value.Emboss;
                this.EmphasisMark = (int)value.EmphasisMark;
                this.Engrave = value.Engrave;
                this.Hidden = value.Hidden;
                this.Italic = value.Italic;
                this.ItalicBi = value.ItalicBi;
                this.Kerning = value.Kerning;
                this.Name = value.Name;
                this.Outline = value.Outline;
                this.Scaling = value.Scaling;
                this.Shadow = value.Shadow;
                this.SmallCaps = value.SmallCaps;
                this.StrikeThrough = value.StrikeThrough;
                this.Subscript = value.Subscript;
                this.Superscript = value.Superscript;
                this.UnderlineColor = (int)value.UnderlineColor;
                this.Spacing = value.Spacing;
                this.Position = value.Position;
                this.FontSize = value.Size;
                // If reading Underline throws, the stored code becomes 1, matching the getter's
                // single-underline fallback, and the values copied above are kept.
                try {
                    this.Underline = (int)value.Underline;
                }
                catch {
                    this.Underline = 1; //Hack to fix Underline Style issue
                }
            }
        }

        public void SetName(string str) {
            this.Name = str;
        }

        /// <summary>
        /// Sets every flag and enum code to 0, Scaling to 100, the size to 11.0 and the name to
        /// Times New Roman, so Font can be read on a new instance before anything is assigned.
        /// </summary>
        public SerializableFont() {
            this.AllCaps = 0;
            this.Animation = 0;
            this.Bold = 0;
            this.BoldBi = 0;
            this.Color = 0;
            this.DoubleStrikeThrough = 0;
            this.Emboss = 0;
            this.EmphasisMark = 0;
            this.Engrave = 0;
            this.Hidden = 0;
            this.Italic = 0;
            this.ItalicBi = 0;
            this.Kerning = 0.0;
            this.Name = "Times New Roman";
            this.Outline = 0;
            this.Position = 0;
            this.Scaling = 100;
            this.Shadow = 0;
            this.FontSize = 11.0;
            this.SmallCaps = 0;
            this.Spacing = 0.0;
            this.StrikeThrough = 0;
            this.Subscript = 0;
            this.Superscript = 0;
            this.Underline = 0;
            this.UnderlineColor = 0;
        }
    }
}
