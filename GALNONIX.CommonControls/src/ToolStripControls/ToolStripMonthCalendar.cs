using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GALNONIX.CommonControls.ToolStripControls
{
    /// <summary>
    /// Offered in the designer for menus, context menus and status strips only.
    /// </summary>
    [ToolStripItemDesignerAvailability(
     ToolStripItemDesignerAvailability.MenuStrip |
     ToolStripItemDesignerAvailability.ContextMenuStrip |
     ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripMonthCalendar : ToolStripControlHost
    {
        #region Constructor(s)
        public ToolStripMonthCalendar() :
            base(new MonthCalendar())
        {
        }

        #endregion

        #region Methods

        public MonthCalendar MonthCalendarControl
        {
            get
            {
                // Null only if the hosted control were not a MonthCalendar. The constructor always
                // hosts one.
                return Control as MonthCalendar;
            }
        }

        public Day FirstDayOfWeek
        {
            get { return MonthCalendarControl.FirstDayOfWeek; }
            set { MonthCalendarControl.FirstDayOfWeek = value; }
        }
        #endregion

        #region Event(s)
        /// <summary>
        /// MonthCalendar repaints bolded dates only after UpdateBoldedDates is called on
        /// MonthCalendarControl.
        /// </summary>
        public void AddBoldedDate(DateTime dateToBold)
        {
            MonthCalendarControl.AddBoldedDate(dateToBold);
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            // Call the base so the base events are connected.
            base.OnSubscribeControlEvents(c);

            // Cast the control to a MonthCalendar control.
            MonthCalendar monthCalendarControl = (MonthCalendar)c;

            // Add the event.
            monthCalendarControl.DateChanged += new DateRangeEventHandler(MonthCalendarControl_DateChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(c);

            // Cast the control to a MonthCalendar control.
            MonthCalendar monthCalendarControl = (MonthCalendar)c;

            // Remove the event.
            monthCalendarControl.DateChanged -= new DateRangeEventHandler(MonthCalendarControl_DateChanged);
        }

        // Declare the event.
        public event DateRangeEventHandler DateChanged;

        // Raise the event.
        private void MonthCalendarControl_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Forwards the event with this item as sender. The date range is passed on unchanged.
            if (DateChanged != null)
            {
                DateChanged(this, e);
            }
        }

        #endregion
    }
}
