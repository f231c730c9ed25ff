/*
 * Backs a numeric spin box that keeps a whole number from 1 to 100 in the text box _tbx. Typing is
 * filtered to numeric characters, and the increase and decrease buttons step the parsed value and
 * clamp it. Losing focus replaces an out-of-range or unparsable entry with 40. Each of these paths
 * raises OnValueChanged with null event arguments, so listeners must read Text themselves.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace Ixmevik.UserControls
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown
    {
        public event EventHandler OnValueChanged;
        /// <summary>
        /// Exposes the raw text rather than a number, so callers must parse it and may see empty or
        /// out-of-range text until focus leaves the box.
        /// </summary>
        public string Text
        {
            get { return _tbx.Text; }
            set { _tbx.Text = value; }
        }

        public NumericUpDown()
        {
            InitializeComponent();
        }

        void RaiseOnValueChanged()
        {
            if (OnValueChanged != null)
            {
                OnValueChanged(this, null);
            }
        }

        void OnTextboxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects the whole input when any character is not numeric. char.IsNumber also admits
            // other Unicode numerals such as '½', which Int32.TryParse later fails on, leaving a
            // parsed value of 0.
            e.Handled = !e.Text.All(char.IsNumber);
            base.OnPreviewTextInput(e);
        }


        void OnButtonIncreaseClicked(object sender, RoutedEventArgs e)
        {
            int value;
            // A failed parse leaves value at 0, so empty text steps up to 1. "100" becomes 101 and
            // is clamped back to 100.
            Int32.TryParse(_tbx.Text, out value);
            value++;

            if (value <= 0)
            {
                value = 1;
            }
            else if (value >= 100)
            {
                value = 100;
            }

            // Display value inside textbox
            _tbx.Text = value.ToString(CultureInfo.InvariantCulture);

            RaiseOnValueChanged();
        }


        void OnButtonDecreaseClicked(object sender, RoutedEventArgs e)
        {
            int value;
            // From "1" or from unparsable text the value drops to 0 or below and is clamped up to
            // 1. "150" drops to 149 and is clamped to 100.
            Int32.TryParse(_tbx.Text, out value);
            value--;

            if (value <= 0)
            {
                value = 1;
            }
            else if (value >= 100)
            {
                value = 100;
            }
            // Display value inside textbox
           _tbx.Text = value.ToString(CultureInfo.InvariantCulture);
            RaiseOnValueChanged();
        }

        private void OnTextboxLostFocused(object sender, RoutedEventArgs e)
        {
            int value;
            Int32.TryParse(_tbx.Text, out value);

            // Keeps any value from 1 to 100. Zero, negatives, values above 100 and text that fails
            // to parse all reset to 40, and only that reset raises the event in this handler.
            if (value <= 0 || value > 100)
            {
                _tbx.Text = "40";
                RaiseOnValueChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void _tbx_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Reports every text edit as a change without parsing or clamping, so listeners can
            // see transient values such as an empty box.
            RaiseOnValueChanged();
        }
    }
}
