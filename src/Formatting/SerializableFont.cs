/*
 * Holds a font's character formatting in plain fields so it can be stored and restored, and
 * converts it to and from a Word Font object. The Font setter copies a live Word Font into the
 * fields, casting Word enums to int and floats to double. GetFont and the Font getter go the other
 * way, building a new Font and casting each value back. The SerializationInfo constructor and
 * GetObjectData read and write the same named values, and a new instance starts as an 11 point
 * Times New Roman font with every effect off.
 */
using System;
using System.Runtime.Serialization;
using Word = Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    /// <summary>
    /// With [Serializable] and no ISerializable in its declaration, the runtime formatters store
    /// each private field below by name.
    /// </summary>
    [Serializable]
    class SerializableFont
    {
        /// <summary>
        /// Each field mirrors one Word Font property. Word enum values (animation, colors, emphasis
        /// mark, underline) are kept as their int codes and Word's float sizes as double. On/off
        /// effects keep whatever int Word reports, so a True of -1 or a mixed-formatting value
        /// survives unchanged instead of being folded into a bool.
        /// </summary>
        private int _nAllCaps;
        private int _nAnimation;
        private int _nBold;
        private int _nBoldBi;
        private int _nColor;
        private int _nDiacriticColor;
        private int _nDoubleStrikeThrough;
        private int _nEmboss;
        private int _nEmphasisMark;
        private int _nEngrave;
        private int _nHidden;
        private int _nItalic;
        private int _nItalicBi;
        private double _dblKerning;
        private string _strName;
        private int _nOutline;
        private int _nScaling;
        private int _nShadow;
        private int _nSmallCaps;
        private int _nStrikeThrough;
        private int _nSubscript;
        private int _nSuperscript;
        private int _nUnderlineColor;
        private double _dblSpacing;
        private int _nPosition;
        private double _dblFontSize;
        private int _nUnderline;

        /// <summary>
        /// Like the other on/off effects, any int is accepted here and GetFont hands it to Word
        /// unchanged; 0 means off.
        /// </summary>
        public int AllCaps
        {
            get
            {
                return _nAllCaps;
            }

            set
            {
                _nAllCaps = value;
            }
        }

        /// <summary>
        /// Holds a WdAnimation code with no range check, so a value Word does not know is only met
        /// when GetFont casts and assigns it.
        /// </summary>
        public int Animation
        {
            get
            {
                return _nAnimation;
            }

            set
            {
                _nAnimation = value;
            }
        }

        public int Bold
        {
            get
            {
                return _nBold;
            }

            set
            {
                _nBold = value;
            }
        }

        public int BoldBi
        {
            get
            {
                return _nBoldBi;
            }

            set
            {
                _nBoldBi = value;
            }
        }

        /// <summary>
        /// Holds a WdColor code, which packs red, green and blue as 0x00BBGGRR; for example 255 is
        /// pure red, and the constructor's 0 is black.
        /// </summary>
        public int Color
        {
            get
            {
                return _nColor;
            }

            set
            {
                _nColor = value;
            }
        }

        public int DiacriticColor
        {
            get
            {
                return _nDiacriticColor;
            }

            set
            {
                _nDiacriticColor = value;
            }
        }

        public int DoubleStrikeThrough
        {
            get
            {
                return _nDoubleStrikeThrough;
            }

            set
            {
                _nDoubleStrikeThrough = value;
            }
        }

        public int Emboss
        {
            get
            {
                return _nEmboss;
            }

            set
            {
                _nEmboss = value;
            }
        }

        public int EmphasisMark
        {
            get
            {
                return _nEmphasisMark;
            }

            set
            {
                _nEmphasisMark = value;
            }
        }

        public int Engrave
        {
            get
            {
                return _nEngrave;
            }

            set
            {
                _nEngrave = value;
            }
        }

        public int Hidden
        {
            get
            {
                return _nHidden;
            }

            set
            {
                _nHidden = value;
            }
        }

        public int Italic
        {
            get
            {
                return _nItalic;
            }

            set
            {
                _nItalic = value;
            }
        }

        public int ItalicBi
        {
            get
            {
                return _nItalicBi;
            }

            set
            {
                _nItalicBi = value;
            }
        }

        /// <summary>
        /// Double here but float in Word: GetFont narrows it with a cast and the Font setter widens
        /// it back, so 0.1 set here comes back from Word as about 0.10000000149.
        /// </summary>
        public double Kerning
        {
            get
            {
                return _dblKerning;
            }

            set
            {
                _dblKerning = value;
            }
        }

        /// <summary>
        /// Nothing checks the string; GetFont passes it to Word as is, including null.
        /// </summary>
        public string Name
        {
            get
            {
                return _strName;
            }

            set
            {
                _strName = value;
            }
        }

        public int Outline
        {
            get
            {
                return _nOutline;
            }

            set
            {
                _nOutline = value;
            }
        }

        /// <summary>
        /// Horizontal scale as a percentage; the constructor's 100 leaves characters at their
        /// normal width.
        /// </summary>
        public int Scaling
        {
            get
            {
                return _nScaling;
            }

            set
            {
                _nScaling = value;
            }
        }

        public int Shadow
        {
            get
            {
                return _nShadow;
            }

            set
            {
                _nShadow = value;
            }
        }

        public int SmallCaps
        {
            get
            {
                return _nSmallCaps;
            }

            set
            {
                _nSmallCaps = value;
            }
        }

        public int StrikeThrough
        {
            get
            {
                return _nStrikeThrough;
            }

            set
            {
                _nStrikeThrough = value;
            }
        }

        public int Subscript
        {
            get
            {
                return _nSubscript;
            }

            set
            {
                _nSubscript = value;
            }
        }

        public int Superscript
        {
            get
            {
                return _nSuperscript;
            }

            set
            {
                _nSuperscript = value;
            }
        }

        public int UnderlineColor
        {
            get
            {
                return _nUnderlineColor;
            }

            set
            {
                _nUnderlineColor = value;
            }
        }

        /// <summary>
        /// Character spacing in points, narrowed to float by GetFont in the same way as Kerning and
        /// FontSize.
        /// </summary>
        public double Spacing
        {
            get
            {
                return _dblSpacing;
            }

            set
            {
                _dblSpacing = value;
            }
        }

        /// <summary>
        /// Points by which text is raised (positive) or lowered (negative); the default 0 keeps it
        /// on the baseline.
        /// </summary>
        public int Position
        {
            get
            {
                return _nPosition;
            }

            set
            {
                _nPosition = value;
            }
        }

        /// <summary>
        /// Maps to Word's Font.Size, while the serialized key is "FontSize".
        /// </summary>
        public double FontSize
        {
            get
            {
                return _dblFontSize;
            }

            set
            {
                _dblFontSize = value;
            }
        }

        /// <summary>
        /// Holds a WdUnderline code: 0 is no underline and 1 a single underline. 1 is also the
        /// value GetFont and the Font setter fall back to when Word refuses the stored one.
        /// </summary>
        public int Underline
        {
            get
            {
                return _nUnderline;
            }

            set
            {
                _nUnderline = value;
            }
        }

        /// <summary>
        /// Builds a new Word Font by copying each field onto it, casting int codes back to Word
        /// enums and doubles to float. The Font is returned and not kept, so later changes to this
        /// instance do not reach it.
        /// </summary>
        public Word.Font GetFont()
        {
            Word.Font oFont = new Word.Font();

            oFont.AllCaps = _nAllCaps;
            oFont.Animation = (Word.WdAnimation) _nAnimation;
            oFont.Bold = _nBold;
            oFont.BoldBi = _nBoldBi;
            oFont.Color = (Word.WdColor) _nColor;
            oFont.DiacriticColor = (Word.WdColor) _nDiacriticColor;
            oFont.DoubleStrikeThrough = _nDoubleStrikeThrough;
            oFont.Emboss = _nEmboss;
            oFont.EmphasisMark = (Word.WdEmphasisMark) _nEmphasisMark;
            oFont.Engrave = _nEngrave;
            oFont.Hidden = _nHidden;
            oFont.Italic = _nItalic;
            oFont.ItalicBi = _nItalicBi;
            oFont.Kerning = (float) _dblKerning;
            oFont.Name = _strName;
            oFont.Outline = _nOutline;
            oFont.Scaling = _nScaling;
            oFont.Shadow = _nShadow;
            oFont.SmallCaps = _nSmallCaps;
            oFont.StrikeThrough = _nStrikeThrough;
            oFont.Subscript = _nSubscript;
            oFont.Superscript = _nSuperscript;
            oFont.UnderlineColor = (Word.WdColor) _nUnderlineColor;
            oFont.Spacing = (float) _dblSpacing;
            oFont.Position = _nPosition;
            oFont.Size = (float) _dblFontSize;
            
            // Only this assignment is guarded: if Word throws while taking the stored code, the
            // font gets a single underline and is still returned. An exception from any earlier
            // assignment propagates to the caller.
            try
            {
                oFont.Underline = (Word.WdUnderline)_nUnderline;
            }
            catch
            {
                oFont.Underline = Word.WdUnderline.wdUnderlineSingle;
            }

            return oFont;
        }

        /// <summary>
        /// The getter builds the same Font as GetFont, line for line, so a change to one copy has
        /// to be made to the other as well.
        /// </summary>
        public Word.Font Font
        {
            get
            {
                Word.Font oFont = new Word.Font();

                oFont.AllCaps = _nAllCaps;
                oFont.Animation = (Word.WdAnimation) _nAnimation;
                oFont.Bold = _nBold;
                oFont.BoldBi = _nBoldBi;
                oFont.Color = (Word.WdColor) _nColor;
                oFont.DiacriticColor = (Word.WdColor) _nDiacriticColor;
                oFont.DoubleStrikeThrough = _nDoubleStrikeThrough;
                oFont.Emboss = _nEmboss;
                oFont.EmphasisMark = (Word.WdEmphasisMark) _nEmphasisMark;
                oFont.Engrave = _nEngrave;
                oFont.Hidden = _nHidden;
                oFont.Italic = _nItalic;
                oFont.ItalicBi = _nItalicBi;
                oFont.Kerning = (float) _dblKerning;
                oFont.Name = _strName;
                oFont.Outline = _nOutline;
                oFont.Scaling = _nScaling;
                oFont.Shadow = _nShadow;
                oFont.SmallCaps = _nSmallCaps;
                oFont.StrikeThrough = _nStrikeThrough;
                oFont.Subscript = _nSubscript;
                oFont.Superscript = _nSuperscript;
                oFont.UnderlineColor = (Word.WdColor) _nUnderlineColor;
                oFont.Spacing = (float) _dblSpacing;
                oFont.Position = _nPosition;
                oFont.Size = (float) _dblFontSize;
                try
                {
                    oFont.Underline = (Word.WdUnderline) _nUnderline;
                }
                catch
                {
                    oFont.Underline = Word.WdUnderline.wdUnderlineSingle;
                }

                return oFont;
            }
            // Reads a live Word Font into the fields, casting enums to int and floats to double;
            // value must not be null, since the first read dereferences it.
            set
            {
                _nAllCaps = value.AllCaps;
                _nAnimation = (int) value.Animation;
                _nBold = value.Bold;
                _nBoldBi = value.BoldBi;
                _nColor = (int) value.Color;
                _nDiacriticColor = (int) value.DiacriticColor;
                _nDoubleStrikeThrough = value.DoubleStrikeThrough;
                _nEmboss = value.Emboss;
                _nEmphasisMark = (int)value.EmphasisMark;
                _nEngrave = value.Engrave;
                _nHidden = value.Hidden;
                _nItalic = value.Italic;
                _nItalicBi = value.ItalicBi;
                _dblKerning = value.Kerning;
                _strName = value.Name;
                _nOutline = value.Outline;
                _nScaling = value.Scaling;
                _nShadow = value.Shadow;
                _nSmallCaps = value.SmallCaps;
                _nStrikeThrough = value.StrikeThrough;
                _nSubscript = value.Subscript;
                _nSuperscript = value.Superscript;
                _nUnderlineColor = (int) value.UnderlineColor;
                _dblSpacing = value.Spacing;
                _nPosition = value.Position;
                _dblFontSize = value.Size;
                // Reading Underline is guarded: if Word throws, the stored code becomes 1, a
                // single underline, matching the getter's fallback.
                try
                {
                    _nUnderline = (int) value.Underline;
                }
                catch
                {
                    _nUnderline = (int) Word.WdUnderline.wdUnderlineSingle;
                }
            }
        }

        /// <summary>
        /// Same effect as the Name setter, again with no check on the string.
        /// </summary>
        public void SetName(string str)
        {
            _strName = str;
        }

        #region Constructors
        /// <summary>
        /// Starts as 11 point Times New Roman at 100 percent scale, with black text and every
        /// effect 0. DiacriticColor is not assigned here and keeps the int default of 0.
        /// </summary>
        public SerializableFont()
        {
            _nAllCaps = 0;
            _nAnimation = 0;
            _nBold = 0;
            _nBoldBi = 0;
            _nColor = 0;
            _nDoubleStrikeThrough = 0;
            _nEmboss = 0;
            _nEmphasisMark = 0;
            _nEngrave = 0;
            _nHidden = 0;
            _nItalic = 0;
            _nItalicBi = 0;
            _dblKerning = 0;
            _strName = "Times New Roman";
            _nOutline = 0;
            _nPosition = 0;
            _nScaling = 100;
            _nShadow = 0;
            _dblFontSize = 11;
            _nSmallCaps = 0;
            _dblSpacing = 0;
            _nStrikeThrough = 0;
            _nSubscript = 0;
            _nSuperscript = 0;
            _nUnderline = 0;
            _nUnderlineColor = 0;
        }

        /// <summary>
        /// Reads back the values GetObjectData writes, by the same keys and types. GetInt32 and
        /// GetDouble throw if a key is missing, so renaming a key on one side alone breaks reading.
        /// DiacriticColor and EmphasisMark are not among the keys and stay 0.
        /// </summary>
        public SerializableFont(SerializationInfo info, StreamingContext context)
        {
            _nAllCaps = info.GetInt32("AllCaps");
            _nAnimation = info.GetInt32("Animation");
            _nBold = info.GetInt32("Bold");
            _nBoldBi = info.GetInt32("BoldBi");
            _nColor = info.GetInt32("Color");
            _nDoubleStrikeThrough = info.GetInt32("DoubleStrikeThrough");
            _nEmboss = info.GetInt32("Emboss");
            _nEngrave = info.GetInt32("Engrave");
            _nHidden = info.GetInt32("Hidden");
            _nItalic = info.GetInt32("Italic");
            _nItalicBi = info.GetInt32("ItalicBi");
            _dblKerning = info.GetDouble("Kerning");
            _strName = info.GetString("Name");
            _nOutline = info.GetInt32("Outline");
            _nScaling = info.GetInt32("Scaling");
            _nShadow = info.GetInt32("Shadow");
            _nSmallCaps = info.GetInt32("SmallCaps");
            _nStrikeThrough = info.GetInt32("StrikeThrough");
            _nSubscript = info.GetInt32("Subscript");
            _nSuperscript = info.GetInt32("Superscript");
            _nUnderlineColor = info.GetInt32("UnderlineColor");
            _dblSpacing = info.GetDouble("Spacing");
            _nPosition = info.GetInt32("Position");
            _dblFontSize = info.GetDouble("FontSize");
            _nUnderline = info.GetInt32("Underline");
        }

        /// <summary>
        /// Writes each field under the key the SerializationInfo constructor reads. Kerning,
        /// spacing and size go in as double and the name as string, so the constructor must read
        /// those with GetDouble and GetString.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AllCaps", _nAllCaps);
            info.AddValue("Animation", _nAnimation);
            info.AddValue("Bold", _nBold);
            info.AddValue("BoldBi", _nBoldBi);
            info.AddValue("Color", _nColor);
            info.AddValue("DoubleStrikeThrough", _nDoubleStrikeThrough);
            info.AddValue("Emboss", _nEmboss);
            info.AddValue("Engrave", _nEngrave);
            info.AddValue("Hidden", _nHidden);
            info.AddValue("Italic", _nItalic);
            info.AddValue("ItalicBi", _nItalicBi);
            info.AddValue("Kerning", _dblKerning);
            info.AddValue("Name", _strName);
            info.AddValue("Outline", _nOutline);
            info.AddValue("Scaling", _nScaling);
            info.AddValue("Shadow", _nShadow);
            info.AddValue("SmallCaps", _nSmallCaps);
            info.AddValue("StrikeThrough", _nStrikeThrough);
            info.AddValue("Subscript", _nSubscript);
            info.AddValue("Superscript", _nSuperscript);
            info.AddValue("UnderlineColor", _nUnderlineColor);
            info.AddValue("Spacing", _dblSpacing);
            info.AddValue("Position", _nPosition);
            info.AddValue("FontSize", _dblFontSize);
            info.AddValue("Underline", _nUnderline);
        }
        #endregion
    }
}
