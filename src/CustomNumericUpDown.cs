using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// A NumericUpDown whose typed text is taken only when it is a number within Minimum and
    /// Maximum. Anything else (empty text, not a number, out of range) falls back to
    /// defaultValue, where NumericUpDown would keep the old value or clamp. The caller sets the
    /// range, the increment and defaultValue, which must lie within the range.
    /// </summary>
    class CustomNumericUpDown : NumericUpDown
    {
        private static readonly string className = "CustomNumericUpDown";

        public enum TYPE
        {
            ClickLockDelayTime = 0,     // milliseconds, shown and typed as seconds (PointingDevicePage)
            WaitingCommandTime = 1      // seconds (WaitingEditorForm)
        }

        public TYPE type = TYPE.ClickLockDelayTime;
        public int defaultValue = 0;

        /// <summary>
        /// NumericUpDown parses typed text here (on leaving the box, on Enter and when Value is
        /// read), so the text is judged here before the base shows the value.
        /// </summary>
        protected override void UpdateEditText()
        {
            if (this.UserEdit)
            {
                ParseTypedText();
            }
            if (this.type == TYPE.ClickLockDelayTime)
            {
                // Value is in milliseconds; the box shows seconds with one decimal.
                this.ChangingText = true;
                this.Text = (this.Value / 1000m).ToString("0.0", CultureInfo.CurrentCulture);
                // As .NET's UpDownBase does: Mono's leaves it set when the text is unchanged, and
                // the next keystroke would then not count as an edit.
                this.ChangingText = false;
                return;
            }
            base.UpdateEditText();
        }

        protected override void ValidateEditText()
        {
            UpdateEditText();
        }

        private void ParseTypedText()
        {
            decimal newValue = this.defaultValue;
            decimal typedValue;
            // ClickLockDelayTime is typed in seconds: the range is scaled down rather than the
            // typed number up, which a long number would overflow.
            decimal scale = (this.type == TYPE.ClickLockDelayTime) ? 1000m : 1m;
            if (decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typedValue)
                && typedValue >= this.Minimum / scale && typedValue <= this.Maximum / scale)
            {
                // Seconds are taken with the one decimal the box shows.
                newValue = (scale == 1m) ? typedValue : Math.Round(typedValue, 1, MidpointRounding.AwayFromZero) * scale;
            }
            else
            {
                DebugLog.TraceDbg(string.Format("({0}:{1}) {2}: \"{3}\" -> default {4}", className, MethodBase.GetCurrentMethod().Name, this.type, this.Text, this.defaultValue));
            }

            // UserEdit is cleared first: the Value setter updates the text, and with UserEdit
            // still set it would parse the typed text again.
            this.UserEdit = false;
            this.Value = newValue;
        }
    }
}
