// Stand-in for the host tool's SDK (SelvoVan.CommonControls), which cannot be had here: only the
// members that the plug-in calls.
using System;
using System.Windows.Forms;

namespace SelvoVan.CommonControls
{
    public delegate void SettingsChangedEvent(object sender, SettingsChangedEventArgs e);

    public class SettingsChangedEventArgs : EventArgs
    {
        public SettingsChangedEventArgs(bool dirty)
        {
            Dirty = dirty;
        }

        public bool Dirty { get; }
    }

    /// <summary>
    /// A control that tells the host when the user changes its settings.
    /// </summary>
    public interface ISettingsChangeSourceControl
    {
        event SettingsChangedEvent OnSettingsChanged;
    }

    /// <summary>
    /// A text box for a whole number, which takes only digits as they are typed.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        /// <summary>
        /// The number in the box; int.MinValue when it is empty or holds no number, and setting
        /// int.MinValue empties it.
        /// </summary>
        public int Value
        {
            get
            {
                int value;
                return int.TryParse(Text, out value) ? value : int.MinValue;
            }
            set
            {
                Text = value == int.MinValue ? string.Empty : value.ToString();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
