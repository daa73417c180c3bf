// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ControlLibrary2015.DateTimePickers
{
    /// <summary>
    /// A combo box for one date. Opening it shows a calendar instead of a list; picking a day
    /// there, or typing a date and pressing Enter or leaving the box, sets SelectedDate and
    /// raises SelectionChangeCommitted. The box shows the date as dd.MM.yyyy.
    /// </summary>
    public class DateTimePickerCustom : ComboBox, ISupportInitialize
    {
        private const string DateFormat = "dd.MM.yyyy";

        private readonly MonthCalendar calendar;
        private readonly ToolStripDropDown calendarDropDown;
        private DateTime? selectedDate;

        public DateTimePickerCustom()
        {
            calendar = new MonthCalendar();
            calendar.MaxSelectionCount = 1;
            calendar.DateSelected += Calendar_DateSelected;

            ToolStripControlHost calendarHost = new ToolStripControlHost(calendar);
            calendarHost.Margin = Padding.Empty;
            calendarHost.Padding = Padding.Empty;
            calendarDropDown = new ToolStripDropDown();
            calendarDropDown.Padding = Padding.Empty;
            calendarDropDown.Items.Add(calendarHost);

            // The box has no items; its own list is kept as small as possible and closed at once,
            // and the calendar is shown in its place.
            IntegralHeight = false;
            DropDownHeight = 1;
        }

        /// <summary>The chosen date, or null when the box is empty.</summary>
        public DateTime? SelectedDate
        {
            get { return selectedDate; }
            set
            {
                selectedDate = value;
                Text = value.HasValue ? value.Value.ToString(DateFormat, CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        /// <summary>Part of the designer's initialization; nothing is deferred.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Part of the designer's initialization; nothing is deferred.</summary>
        public void EndInit()
        {
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            calendar.SetDate(selectedDate ?? DateTime.Today);
            BeginInvoke(new Action(ShowCalendar));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
                CommitTypedDate();
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            CommitTypedDate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                calendarDropDown.Dispose();
            base.Dispose(disposing);
        }

        private void ShowCalendar()
        {
            DroppedDown = false;
            calendarDropDown.Show(this, 0, Height);
        }

        private void Calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            calendarDropDown.Close();
            SelectedDate = e.Start.Date;
            OnSelectionChangeCommitted(EventArgs.Empty);
        }

        /// <summary>
        /// Takes a typed date. A text that is not a date puts the selected date back in the box.
        /// </summary>
        private void CommitTypedDate()
        {
            DateTime typedDate;
            bool isDate = DateTime.TryParseExact(Text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out typedDate)
                || DateTime.TryParse(Text, out typedDate);
            if (!isDate)
            {
                SelectedDate = selectedDate;
                return;
            }
            if (selectedDate.HasValue && selectedDate.Value.Date == typedDate.Date)
                return;
            SelectedDate = typedDate.Date;
            OnSelectionChangeCommitted(EventArgs.Empty);
        }
    }
}
