/*
 * Extends ToolStripStatusLabel with a ToolTip it owns, because a ToolStripItem is not a Control
 * and cannot be passed to ToolTip.SetToolTip. Icon, balloon style and title go straight to that
 * ToolTip. The text is kept in a field and registered against the parent control that hosts the
 * label.
 */
using System.Windows.Forms;

namespace GALNONIX.CommonControls.ToolStripControls
{
    public class ToolStripStatusLabelEx : ToolStripStatusLabel
    {
        private readonly ToolTip _tooltip;
        private string _tooltipText;
        private Control _parent;

        #region Construction
        public ToolStripStatusLabelEx() : base()
        {
            _tooltip = new ToolTip();
            this._parent = this.Parent;
        }
        #endregion

        #region ToolTip Properties

        public ToolTipIcon ToolTipIcon
        {
            get { return this._tooltip.ToolTipIcon; }
            set { this._tooltip.ToolTipIcon = value; }
        }

        public bool ToolTipIsBalloon
        {
            get { return this._tooltip.IsBalloon; }
            set { this._tooltip.IsBalloon = value; }
        }

        public string ToolTipText
        {
            get { return this._tooltipText; }
            set
            {
                this._tooltipText = value;
                // Parent is read on each set. With no parent yet, only the stored text changes and
                // nothing is registered. When there is a parent, the tip is attached to that whole
                // control rather than to this label alone.
                Control parent = this.Parent;
                if (parent != null)
                {
                    _tooltip.SetToolTip(parent, value);
                }
            }
        }

        public string ToolTipTitle
        {
            get { return this._tooltip.ToolTipTitle; }
            set { this._tooltip.ToolTipTitle = value; }
        }

        #endregion

        /// <summary>
        /// The tip belongs to this label, so it goes with it, off the parent strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tooltip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
