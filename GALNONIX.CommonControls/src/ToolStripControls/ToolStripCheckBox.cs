using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GALNONIX.CommonControls.ToolStripControls
{
    /// <summary>
    /// Offers the item in the designer's add list for menus, context menus and status strips. Plain
    /// toolbars do not list it.
    /// </summary>
    [ToolStripItemDesignerAvailability(
     ToolStripItemDesignerAvailability.MenuStrip |
     ToolStripItemDesignerAvailability.ContextMenuStrip |
     ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        #region Constructor(s)

        public ToolStripCheckBox() :
            base(new CheckBox())
        {
        }

        #endregion

        #region Properties

        public CheckBox CheckBoxControl
        {
            get
            {
                return Control as CheckBox;
            }
        }

        public bool Checked
        {
            get { return CheckBoxControl.Checked; }
            set { CheckBoxControl.Checked = value; }
        }

        #endregion

        #region Event(s)

        /// <summary>
        /// Hooks the hosted CheckBox so that its CheckedChanged reaches CheckedChanged on this
        /// item.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control c)
        {
            // Call the base so the base events are connected.
            base.OnSubscribeControlEvents(c);

            // Cast the control to a CheckBox control.
            CheckBox checkBoxControl = (CheckBox)c;

            // Add the event.
            checkBoxControl.CheckedChanged += new EventHandler(checkBoxControl_CheckedChanged);
        }

        /// <summary>
        /// Removing with a new delegate still works, because delegates to the same method on the
        /// same instance compare equal.
        /// </summary>
        protected override void OnUnsubscribeControlEvents(Control c)
        {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(c);

            // Cast the control to a CheckBox control.
            CheckBox checkBoxControl = (CheckBox)c;

            // Remove the event.
            checkBoxControl.CheckedChanged -= new EventHandler(checkBoxControl_CheckedChanged);
        }

        // Declare the event.
        public event EventHandler CheckedChanged;

        // Raise the event.
        private void checkBoxControl_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is this item, not the inner CheckBox.
            CheckedChanged?.Invoke(this, e);
        }

        #endregion
    }
}
