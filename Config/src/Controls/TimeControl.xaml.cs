/*
 * Edits a 12-hour clock time in three text boxes (hours, minutes, AM/PM) and mirrors it in the
 * string dependency property DateTimeValue, in a form like "9:05 PM". Setting DateTimeValue runs a
 * callback that splits the string into the boxes. Every edit made through the arrow buttons, the
 * mouse wheel or a key press rebuilds the string from the boxes and assigns it back to
 * DateTimeValue. Digits are applied by the key handlers, and the isSecond flag, reset whenever a
 * box gets focus, decides whether a digit starts a new value or completes a two-digit one.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Config.Controls
{
    public partial class TimeControl : UserControl
    {
        public TimeControl()
        {
            this.isSecond = false;
            this.InitializeComponent();
        }

        public event TimeControl.OnChangeEventHandler OnChange;

        public string DateTimeValue
        {
            get
            {
                return Conversions.ToString(base.GetValue(TimeControl.DateTimeValueProperty));
            }
            set
            {
                base.SetValue(TimeControl.DateTimeValueProperty, value);
            }
        }

        /// <summary>
        /// Composes and parses the string shared with DateTimeValue. The setter splits on both ':'
        /// and ' ', so "9:05 PM" gives "9", "05", "PM"; input that does not yield exactly three
        /// parts, such as an empty string or "9:05:00 PM", leaves the boxes unchanged.
        /// </summary>
        private string DateTime
        {
            get
            {
                return string.Format("{0}:{1} {2}", this.txtHours.Text, this.txtMinutes.Text, this.txtAmPm.Text);
            }
            set
            {
                string[] array = value.Split(": ".ToCharArray());
                if (array.Length == 3)
                {
                    this.txtHours.Text = array[0];
                    this.txtMinutes.Text = array[1];
                    this.txtAmPm.Text = array[2];
                }
            }
        }

        /// <summary>
        /// Acts on whichever box has focus: hours and minutes step down and AM/PM toggles; with no
        /// box focused the name is empty and nothing happens.
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            string CurControl = this.GetControlWithFocus().Name;
            if ("txtHours".Equals(CurControl))
            {
                this.ChangeHours(false);
            }
            else
            {
                if ("txtMinutes".Equals(CurControl))
                {
                    this.ChangeMinutes(false);
                }
                else
                {
                    if ("txtAmPm".Equals(CurControl))
                    {
                        this.ToggleAmPm();
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as btnDown_Click but stepping up; the AM/PM box toggles either way.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            string CurControl = this.GetControlWithFocus().Name;
            if ("txtHours".Equals(CurControl))
            {
                this.ChangeHours(true);
            }
            else
            {
                if ("txtMinutes".Equals(CurControl))
                {
                    this.ChangeMinutes(true);
                }
                else
                {
                    if ("txtAmPm".Equals(CurControl))
                    {
                        this.ToggleAmPm();
                    }
                }
            }
        }

        /// <summary>
        /// Marking text input handled stops the text box from inserting typed characters itself, so
        /// contents change only through the key handlers and step methods.
        /// </summary>
        private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A positive Delta steps up and any other value steps down, reusing the button handlers,
        /// which read no event arguments, so null is enough.
        /// </summary>
        private void txt_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.btnUp_Click(this, null);
            }
            else
            {
                this.btnDown_Click(this, null);
            }
        }

        /// <summary>
        /// Hours take digits from 1 to 12. A first digit of 0 is ignored; any other first digit
        /// replaces the text and arms isSecond. A second digit is appended when the result stays at
        /// most 12 ("1" then "2" gives "12"); otherwise a nonzero digit starts over and stays armed
        /// ("1" then "5" gives "5"), and a 0 is dropped ("2" then "0" leaves "2" and disarms).
        /// </summary>
        private void txtHours_KeyDown(object sender, KeyEventArgs e)
        {
            string key = this.KeyToString(e.Key).ToString();
            if (Operators.CompareString(key, "Down", false) == 0)
            {
                this.ChangeHours(false);
            }
            else
            {
                if (Operators.CompareString(key, "Up", false) == 0)
                {
                    this.ChangeHours(true);
                }
                else
                {
                    if (Operators.CompareString(key, "Right", false) == 0)
                    {
                        this.txtMinutes.Focus();
                    }
                    else
                    {
                        if (Versioned.IsNumeric(key))
                        {
                            if (this.isSecond)
                            {
                                this.isSecond = false;
                                if (int.Parse(this.txtHours.Text + key) > 12)
                                {
                                    if ((Operators.CompareString(key, "0", false) != 0))
                                    {
                                        this.txtHours.Text = key;
                                        this.isSecond = true;
                                    }
                                }
                                else
                                {
                                    TextBox textBox = this.txtHours;
                                    textBox.Text += key;
                                }
                            }
                            else
                            {
                                if ((Operators.CompareString(key, "0", false) != 0))
                                {
                                    this.txtHours.Text = key;
                                    this.isSecond = true;
                                }
                            }
                        }
                    }
                }
            }
            // Every key, including ones that change nothing, publishes the rebuilt string.
            this.DateTimeValue = this.DateTime;
            // All keys except Tab are marked handled, so Tab still moves focus while other keys do
            // only what this handler did.
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Resets the flag so the first digit typed after entering any box replaces its contents.
        /// </summary>
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.isSecond = false;
        }

        /// <summary>
        /// Minutes stay zero-padded: a first digit shows as "0"+digit, e.g. "7" gives "07". A
        /// second digit is parsed with the current text: "07" then "3" parses "073" as 73, over 59,
        /// so it restarts as "03" and stays armed; "05" then "2" gives "52". Left and Right move to
        /// the neighbouring boxes.
        /// </summary>
        private void txtMinutes_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            string key = this.KeyToString(e.Key).ToString();
            if (Operators.CompareString(key, "Down", false) == 0)
            {
                this.ChangeMinutes(false);
            }
            else
            {
                if (Operators.CompareString(key, "Up", false) == 0)
                {
                    this.ChangeMinutes(true);
                }
                else
                {
                    if (Operators.CompareString(key, "Right", false) == 0)
                    {
                        this.txtAmPm.Focus();
                    }
                    else
                    {
                        if (Operators.CompareString(key, "Left", false) == 0)
                        {
                            this.txtHours.Focus();
                        }
                        else
                        {
                            if (Versioned.IsNumeric(key))
                            {
                                if (this.isSecond)
                                {
                                    this.isSecond = false;
                                    if (int.Parse(this.txtMinutes.Text + key) > 59)
                                    {
                                        this.txtMinutes.Text = "0" + key;
                                        this.isSecond = true;
                                    }
                                    else
                                    {
                                        // With "00", int.Parse would drop the padding ("005" gives
                                        // "5"), so that case builds "0"+digit directly.
                                        this.txtMinutes.Text = Conversions.ToString((Operators.CompareString(this.txtMinutes.Text, "00", false) == 0) ? ("0" + key) : int.Parse(this.txtMinutes.Text + key).ToString());
                                    }
                                }
                                else
                                {
                                    this.txtMinutes.Text = "0" + key;
                                    this.isSecond = true;
                                }
                            }
                        }
                    }
                }
            }
            this.DateTimeValue = this.DateTime;
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Up and Down both toggle, Left moves to minutes, and every other key, digits included,
        /// leaves the text as it is.
        /// </summary>
        private void txtAmPm_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            string key = this.KeyToString(e.Key).ToString();
            if (Operators.CompareString(key, "Down", false) == 0 || Operators.CompareString(key, "Up", false) == 0)
            {
                this.ToggleAmPm();
            }
            else
            {
                if (Operators.CompareString(key, "Left", false) == 0)
                {
                    this.txtMinutes.Focus();
                }
            }
            this.DateTimeValue = this.DateTime;
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Steps the hour within 1 to 12, wrapping 12 up to 1 and 1 down to 12. The text must parse
        /// as an integer, and wrapping happens only at exactly 13 and 0, so an hour like 15 set
        /// through DateTimeValue steps on without wrapping.
        /// </summary>
        private void ChangeHours(bool isUp)
        {
            int hours = Convert.ToInt32(this.txtHours.Text);
            if (isUp)
            {
                checked
                {
                    hours++;
                }
                if (hours == 13)
                {
                    hours = 1;
                }
            }
            else
            {
                checked
                {
                    hours--;
                }
                if (hours == 0)
                {
                    hours = 12;
                }
            }
            this.txtHours.Text = Conversions.ToString(hours);
            this.DateTimeValue = this.DateTime;
        }

        /// <summary>
        /// Steps minutes within 0 to 59 with wrap-around, e.g. 59 up gives "00" and 0 down gives
        /// "59", padding values below 10 to two digits.
        /// </summary>
        private void ChangeMinutes(bool isUp)
        {
            int minutes = Convert.ToInt32(this.txtMinutes.Text);
            if (isUp)
            {
                checked
                {
                    minutes++;
                }
                if (minutes == 60)
                {
                    minutes = 0;
                }
            }
            else
            {
                checked
                {
                    minutes--;
                }
                if (minutes == -1)
                {
                    minutes = 59;
                }
            }
            string mins = Conversions.ToString(minutes);
            if (minutes < 10)
            {
                mins = "0" + Conversions.ToString(minutes);
            }
            this.txtMinutes.Text = mins;
            this.DateTimeValue = this.DateTime;
        }

        /// <summary>
        /// Checks hours, minutes, then AM/PM; with none focused it returns a fresh unnamed TextBox
        /// so every name comparison in the callers fails.
        /// </summary>
        private TextBox GetControlWithFocus()
        {
            TextBox textBox = new TextBox();
            bool isFocused = this.txtHours.IsFocused;
            if (isFocused)
            {
                textBox = this.txtHours;
            }
            else
            {
                bool isFocused2 = this.txtMinutes.IsFocused;
                if (isFocused2)
                {
                    textBox = this.txtMinutes;
                }
                else
                {
                    bool isFocused3 = this.txtAmPm.IsFocused;
                    if (isFocused3)
                    {
                        textBox = this.txtAmPm;
                    }
                }
            }
            return textBox;
        }

        /// <summary>
        /// Any text other than exactly "AM" becomes "AM", so an unexpected value turns into AM on
        /// the first toggle.
        /// </summary>
        private void ToggleAmPm()
        {
            if ("AM".Equals(this.txtAmPm.Text))
            {
                this.txtAmPm.Text = "PM";
            }
            else
            {
                this.txtAmPm.Text = "AM";
            }
            this.DateTimeValue = this.DateTime;
        }

        /// <summary>
        /// Pushes a new DateTimeValue into the boxes through the DateTime setter; a null string
        /// becomes empty, which splits into one part and so leaves the boxes unchanged.
        /// </summary>
        private static void DateTimeValuePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeControl)d).DateTime = Conversions.ToString(e.NewValue) ?? string.Empty;
        }

        /// <summary>
        /// Key.D0 to Key.D9 and Key.NumPad0 to Key.NumPad9 are consecutive enum values, so
        /// subtracting the first gives the digit, e.g. NumPad7 gives "7"; other keys return their
        /// enum name, such as "Up" or "Tab", which the handlers compare against.
        /// </summary>
        private string KeyToString(Key key)
        {
            string result;
            if (key >= Key.D0 && key <= Key.D9)
            {
                result = checked(key - Key.D0).ToString();
            }
            else
            {
                if (key >= Key.NumPad0 && key <= Key.NumPad9)
                {
                    result = checked(key - Key.NumPad0).ToString();
                }
                else
                {
                    result = key.ToString();
                }
            }
            return result;
        }

        public static readonly DependencyProperty DateTimeValueProperty = DependencyProperty.Register("DateTimeValue", typeof(string), typeof(TimeControl), new PropertyMetadata(new PropertyChangedCallback(DateTimeValuePropertyCallBack)));

        /// <summary>
        /// True once a digit has been typed into the focused box, so the next digit combines with
        /// it instead of starting over.
        /// </summary>
        private bool isSecond;

        public delegate void OnChangeEventHandler(object sender, string e);
    }
}
