// Stand-in for the TAS_Services date picker control, an outside control library that can't be
// had. It holds only what MetadataEditor calls: a DateTimePicker whose Text may be blank ("" for
// "no date") and otherwise holds the date in CustomFormat.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TAS_Services
{
    public class TAS_DateTimePicker : DateTimePicker
    {
        public enum dtpCustomExtensions
        {
            dtpCustom
        }

        private dtpCustomExtensions formatEx = dtpCustomExtensions.dtpCustom;
        private string text = "";

        /// <summary>
        /// dtpCustom shows the date in CustomFormat.
        /// </summary>
        public dtpCustomExtensions FormatEx
        {
            get { return formatEx; }
            set
            {
                formatEx = value;
                Format = DateTimePickerFormat.Custom;
            }
        }

        /// <summary>
        /// "" means no date. A date text sets Value and is kept in CustomFormat; a text that is not
        /// a date is kept as it is, so the caller's DateTime.Parse can refuse it.
        /// </summary>
        public override string Text
        {
            get { return text; }
            set
            {
                string newText = value == null ? "" : value;
                DateTime date;
                if (newText != "" && DateTime.TryParse(newText, out date))
                {
                    Value = date;
                    newText = date.ToString(CustomFormat);
                }
                SetText(newText);
            }
        }

        /// <summary>
        /// A blank date shows an empty field: the date part is painted over, the drop-down button
        /// stays.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (text == "")
                e.Graphics.FillRectangle(SystemBrushes.Window, 2, 2, Width - Height - 2, Height - 4);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            SetText(Value.ToString(CustomFormat));
        }

        private void SetText(string newText)
        {
            if (text == newText) return;
            text = newText;
            OnTextChanged(EventArgs.Empty);
            Invalidate();
        }
    }
}
