/*
 * Edits a duration as hours, minutes and seconds in three text boxes and mirrors it in the
 * TimeSpan dependency property TimeSpanValue. Setting TimeSpanValue runs a callback that writes
 * total hours and zero-padded minutes and seconds into the boxes. Every step through the buttons,
 * the mouse wheel or a key press rebuilds a TimeSpan from the boxes and assigns it back. The
 * isSecond flag, reset whenever a box gets focus, decides whether a typed digit starts a new field
 * value or completes a two-digit one, and when neither hours nor minutes has focus the buttons and
 * wheel act on seconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Config.Controls
{
    public partial class TimeSpanControl : UserControl
    {
        public TimeSpanControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null stored value reads as a zero TimeSpan.
        /// </summary>
        public TimeSpan TimeSpanValue
        {
            get
            {
                object value = base.GetValue(TimeSpanControl.TimeSpanValueProperty);
                TimeSpan result;
                if (value == null)
                {
                    result = default(TimeSpan);
                }
                else
                {
                    result = (TimeSpan)value;
                }
                return result;
            }
            set
            {
                base.SetValue(TimeSpanControl.TimeSpanValueProperty, value);
            }
        }

        /// <summary>
        /// Converts between the boxes and a TimeSpan. The getter passes the texts to the
        /// TimeSpan(hours, minutes, seconds) constructor, which carries overflow into days, so
        /// "27", "05", "30" gives 1 day 3:05:30. The setter folds days back into hours, so that
        /// span shows "27", pads minutes and seconds below 10 with a leading zero, and shows no
        /// milliseconds.
        /// </summary>
        private TimeSpan TimeSpan
        {
            get
            {
                return new TimeSpan(Conversions.ToInteger(this.txtHours.Text), Conversions.ToInteger(this.txtMinutes.Text), Conversions.ToInteger(this.txtSeconds.Text));
            }
            set
            {
                this.txtHours.Text = Conversions.ToString(checked(value.Hours + value.Days * 24));
                this.txtMinutes.Text = Conversions.ToString((value.Minutes < 10) ? ("0" + Conversions.ToString(value.Minutes)) : (object)value.Minutes);
                this.txtSeconds.Text = Conversions.ToString((value.Seconds < 10) ? ("0" + Conversions.ToString(value.Seconds)) : (object)value.Seconds);
            }
        }

        /// <summary>
        /// Steps the focused field down; through GetControlWithFocus this falls to seconds when
        /// neither hours nor minutes is focused.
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
                    if ("txtSeconds".Equals(CurControl))
                    {
                        this.ChangeSeconds(false);
                    }
                }
            }
        }

        /// <summary>
        /// Same as btnDown_Click but stepping up.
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
                    if ("txtSeconds".Equals(CurControl))
                    {
                        this.ChangeSeconds(true);
                    }
                }
            }
        }

        /// <summary>
        /// Positive Delta steps up, anything else down; the button handlers ignore their arguments,
        /// so null is passed.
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
        /// Hours take up to two digits with no range check: the first digit replaces the text and
        /// arms isSecond, the second is appended and disarms it, and a third starts over, so "4",
        /// "2", "7" show "4", "42", "7". Zero is accepted, so "0" then "5" shows "05". Up/Down step
        /// and Right moves to minutes.
        /// </summary>
        private void txtHours_PreviewKeyDown(object sender, KeyEventArgs e)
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
                                TextBox textBox = this.txtHours;
                                textBox.Text += key;
                                this.isSecond = false;
                            }
                            else
                            {
                                this.txtHours.Text = key;
                                this.isSecond = true;
                            }
                        }
                    }
                }
            }
            // Every key, including ones that change nothing, republishes the value; all keys but
            // Tab are then marked handled so Tab still moves focus.
            this.TimeSpanValue = this.TimeSpan;
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Minutes stay zero-padded: a first digit shows as "0"+digit, and a second is parsed with
        /// the current text, so "05" then "2" parses "052" as 52. Over 59, as with "07" then "3"
        /// giving 73, the text restarts as "03" and stays armed. Left and Right move to the
        /// neighbouring boxes.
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
                        this.txtSeconds.Focus();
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
            this.TimeSpanValue = this.TimeSpan;
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Seconds follow the same two-digit rules as minutes, capped at 59; Left moves back to
        /// minutes and Right does nothing.
        /// </summary>
        private void txtSeconds_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            string key = this.KeyToString(e.Key).ToString();
            if (Operators.CompareString(key, "Down", false) == 0)
            {
                this.ChangeSeconds(false);
            }
            else
            {
                if (Operators.CompareString(key, "Up", false) == 0)
                {
                    this.ChangeSeconds(true);
                }
                else
                {
                    if (Operators.CompareString(key, "Left", false) == 0)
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
                                if (int.Parse(this.txtSeconds.Text + key) > 59)
                                {
                                    this.txtSeconds.Text = "0" + key;
                                    this.isSecond = true;
                                }
                                else
                                {
                                    // Same "00" padding case as in the minutes handler.
                                    this.txtSeconds.Text = Conversions.ToString((Operators.CompareString(this.txtSeconds.Text, "00", false) == 0) ? ("0" + key) : int.Parse(this.txtSeconds.Text + key).ToString());
                                }
                            }
                            else
                            {
                                this.txtSeconds.Text = "0" + key;
                                this.isSecond = true;
                            }
                        }
                    }
                }
            }
            this.TimeSpanValue = this.TimeSpan;
            if (Operators.CompareString(key, "Tab", false) != 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Resets the flag so the first digit typed after entering a box replaces its contents.
        /// </summary>
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.isSecond = false;
        }

        /// <summary>
        /// Steps hours within 0 to 99, wrapping 99 up to 0 and 0 down to 99, without padding. The
        /// text must parse as an integer, and wrapping happens only at exactly 100 and -1, so a
        /// value over 99 set through TimeSpanValue, such as 120 for five days, keeps stepping
        /// without wrapping.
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
                if (hours == 100)
                {
                    hours = 0;
                }
            }
            else
            {
                checked
                {
                    hours--;
                }
                if (hours == -1)
                {
                    hours = 99;
                }
            }
            this.txtHours.Text = Conversions.ToString(hours);
            this.TimeSpanValue = this.TimeSpan;
        }

        /// <summary>
        /// Steps minutes within 0 to 59 with wrap-around and pads values below 10, e.g. 0 down
        /// gives "59" and 9 up gives "10".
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
            this.TimeSpanValue = this.TimeSpan;
        }

        /// <summary>
        /// Same stepping and padding as ChangeMinutes, applied to seconds.
        /// </summary>
        private void ChangeSeconds(bool isUp)
        {
            int sec = Convert.ToInt32(this.txtSeconds.Text);
            if (isUp)
            {
                checked
                {
                    sec++;
                }
                if (sec == 60)
                {
                    sec = 0;
                }
            }
            else
            {
                checked
                {
                    sec--;
                }
                if (sec == -1)
                {
                    sec = 59;
                }
            }
            string secs = Conversions.ToString(sec);
            if (sec < 10)
            {
                secs = "0" + Conversions.ToString(sec);
            }
            this.txtSeconds.Text = secs;
            this.TimeSpanValue = this.TimeSpan;
        }

        /// <summary>
        /// Checks hours, then minutes, and otherwise returns the seconds box, so the initial new
        /// TextBox is always replaced and the buttons act on seconds even when no box has focus.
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
                    textBox = this.txtSeconds;
                }
            }
            return textBox;
        }

        /// <summary>
        /// Key.D0 to Key.D9 and Key.NumPad0 to Key.NumPad9 are consecutive enum values, so
        /// subtraction yields the digit, e.g. D4 gives "4"; other keys return their enum name, such
        /// as "Left" or "Tab".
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

        /// <summary>
        /// Copies a new TimeSpanValue into the boxes through the TimeSpan setter, with null treated
        /// as zero.
        /// </summary>
        private static void TimeSpanValuePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimeSpanControl txt = (TimeSpanControl)d;
            object newValue = e.NewValue;
            TimeSpan timeSpanValue;
            if (newValue == null)
            {
                timeSpanValue = default(TimeSpan);
            }
            else
            {
                timeSpanValue = (TimeSpan)newValue;
            }
            txt.TimeSpan = timeSpanValue;
        }

        public static readonly DependencyProperty TimeSpanValueProperty = DependencyProperty.Register("TimeSpanValue", typeof(TimeSpan), typeof(TimeSpanControl), new PropertyMetadata(new PropertyChangedCallback(TimeSpanValuePropertyCallBack)));

        /// <summary>
        /// True after one digit has been typed into the focused box, so the next digit combines
        /// with it.
        /// </summary>
        private bool isSecond;
    }
}
