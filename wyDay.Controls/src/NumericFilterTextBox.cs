using System.Globalization;
using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// The range of whole numbers a NumericFilterTextBox accepts.
    /// </summary>
    public enum IntType
    {
        /// <summary>Any Int64 number.</summary>
        AllowAll,
        /// <summary>Only numbers in the Int32 range.</summary>
        Int32Only
    }

    /// <summary>
    /// A TextBox that, while EnableFiltering is on, only lets typed characters in when the text
    /// stays a whole number (or a lone minus sign) within the range Int64Numbers sets.
    /// </summary>
    public class NumericFilterTextBox : TextBox
    {
        private bool m_EnableFiltering;
        private bool m_PositiveNumbersOnly;
        private IntType m_Int64Numbers = IntType.AllowAll;

        public bool EnableFiltering
        {
            get { return m_EnableFiltering; }
            set { m_EnableFiltering = value; }
        }

        /// <summary>
        /// When true the minus sign is refused.
        /// </summary>
        public bool PositiveNumbersOnly
        {
            get { return m_PositiveNumbersOnly; }
            set { m_PositiveNumbersOnly = value; }
        }

        public IntType Int64Numbers
        {
            get { return m_Int64Numbers; }
            set { m_Int64Numbers = value; }
        }

        /// <summary>
        /// The text as an Int32; 0 when it is empty, a lone minus sign or not an Int32.
        /// </summary>
        public int GetInt32()
        {
            int value;
            int.TryParse(Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// The text as an Int64; 0 when it is empty, a lone minus sign or not an Int64.
        /// </summary>
        public long GetInt64()
        {
            long value;
            long.TryParse(Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
            return value;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters (Backspace, the clipboard keys) always pass. Any other character
            // must be a digit or a minus sign, and the text it would give must still be a number
            // in range; a minus sign anywhere but first makes that text fail to parse.
            if (m_EnableFiltering && !char.IsControl(e.KeyChar))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());

                e.Handled = (e.KeyChar == '-' ? m_PositiveNumbersOnly : !char.IsDigit(e.KeyChar))
                            || (text != "-" && !InRange(text));
            }

            base.OnKeyPress(e);
        }

        private bool InRange(string text)
        {
            long value;

            if (!long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                return false;

            return m_Int64Numbers == IntType.AllowAll || (value >= int.MinValue && value <= int.MaxValue);
        }
    }
}
