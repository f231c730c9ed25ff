// Stand-in for Word's Font object (Microsoft.Office.Interop.Word.Font): a font made with
// "new Font()" keeps its own values; the Font of a range, the selection or a style reads and
// writes the formatting of that text or style.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Word
{
    public class Font
    {
        /// <summary>Word's answer for a property whose value differs across a range.</summary>
        public const int Undefined = 9999999;

        internal static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>
        {
            { "AllCaps", 0 }, { "Animation", WdAnimation.wdAnimationNone }, { "Bold", 0 }, { "BoldBi", 0 },
            { "Color", WdColor.wdColorAutomatic }, { "DiacriticColor", WdColor.wdColorAutomatic }, { "DoubleStrikeThrough", 0 }, { "Emboss", 0 },
            { "EmphasisMark", WdEmphasisMark.wdEmphasisMarkNone }, { "Engrave", 0 }, { "Hidden", 0 }, { "Italic", 0 },
            { "ItalicBi", 0 }, { "Kerning", 0f }, { "Name", "Times New Roman" }, { "Outline", 0 }, { "Scaling", 100 },
            { "Shadow", 0 }, { "SmallCaps", 0 }, { "StrikeThrough", 0 }, { "Subscript", 0 }, { "Superscript", 0 },
            { "UnderlineColor", WdColor.wdColorAutomatic }, { "Spacing", 0f }, { "Position", 0 }, { "Size", 11f },
            { "Underline", WdUnderline.wdUnderlineNone }
        };

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Func<string, object> _read;
        private readonly Action<string, object> _write;
        private readonly Action _reset;

        public Font()
        {
        }

        internal Font(Func<string, object> read, Action<string, object> write, Action reset)
        {
            _read = read;
            _write = write;
            _reset = reset;
        }

        /// <summary>The values this font would give to text: every property, read through.</summary>
        internal IEnumerable<KeyValuePair<string, object>> Values()
        {
            foreach (string name in Defaults.Keys)
            {
                object value = Read(name);
                if (_read != null || _values.ContainsKey(name))
                {
                    yield return new KeyValuePair<string, object>(name, value);
                }
            }
        }

        private object Read(string name)
        {
            if (_read != null)
            {
                return _read(name);
            }

            return _values.TryGetValue(name, out object value) ? value : Defaults[name];
        }

        private T Get<T>([CallerMemberName] string name = null)
        {
            object value = Read(name);
            return value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T).IsEnum ? typeof(int) : typeof(T));
        }

        /// <summary>
        /// Any value is stored without a check; Word raises an error for values out of range, such
        /// as a Size below 1 or above 1638 points.
        /// </summary>
        private void Set(object value, [CallerMemberName] string name = null)
        {
            if (_write != null)
            {
                _write(name, value);
            }
            else
            {
                _values[name] = value;
            }
        }

        public int AllCaps { get => Get<int>(); set => Set(value); }
        public WdAnimation Animation { get => Get<WdAnimation>(); set => Set(value); }
        public int Bold { get => Get<int>(); set => Set(value); }
        public int BoldBi { get => Get<int>(); set => Set(value); }
        public WdColor Color { get => Get<WdColor>(); set => Set(value); }
        public WdColor DiacriticColor { get => Get<WdColor>(); set => Set(value); }
        public int DoubleStrikeThrough { get => Get<int>(); set => Set(value); }
        public int Emboss { get => Get<int>(); set => Set(value); }
        public WdEmphasisMark EmphasisMark { get => Get<WdEmphasisMark>(); set => Set(value); }
        public int Engrave { get => Get<int>(); set => Set(value); }
        public int Hidden { get => Get<int>(); set => Set(value); }
        public int Italic { get => Get<int>(); set => Set(value); }
        public int ItalicBi { get => Get<int>(); set => Set(value); }
        public float Kerning { get => Get<float>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public int Outline { get => Get<int>(); set => Set(value); }
        public int Scaling { get => Get<int>(); set => Set(value); }
        public int Shadow { get => Get<int>(); set => Set(value); }
        public int SmallCaps { get => Get<int>(); set => Set(value); }
        public int StrikeThrough { get => Get<int>(); set => Set(value); }
        public int Subscript { get => Get<int>(); set => Set(value); }
        public int Superscript { get => Get<int>(); set => Set(value); }
        public WdColor UnderlineColor { get => Get<WdColor>(); set => Set(value); }
        public float Spacing { get => Get<float>(); set => Set(value); }
        public int Position { get => Get<int>(); set => Set(value); }
        public float Size { get => Get<float>(); set => Set(value); }
        public WdUnderline Underline { get => Get<WdUnderline>(); set => Set(value); }

        /// <summary>Removes the character formatting that was set by hand, as Word's Font.Reset does.</summary>
        public void Reset()
        {
            if (_reset != null)
            {
                _reset();
            }
            else
            {
                _values.Clear();
            }
        }
    }
}
