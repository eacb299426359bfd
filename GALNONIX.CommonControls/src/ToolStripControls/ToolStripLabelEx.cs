/*
 * Hosts a LabelEx.LabelEx in a ToolStripControlHost so it can sit on menu strips, context menus
 * and status strips. The tooltip properties keep no state of their own: each getter and setter
 * goes through LabelExControl to the hosted control.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GALNONIX.CommonControls.ToolStripControls
{
    [ToolStripItemDesignerAvailability(
     ToolStripItemDesignerAvailability.MenuStrip |
     ToolStripItemDesignerAvailability.ContextMenuStrip |
     ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripLabelEx : ToolStripControlHost
    {
        #region Constructor(s)

        /// <summary>
        /// The hosted control is created once here and handed to the base, which exposes it as
        /// Control.
        /// </summary>
        public ToolStripLabelEx() :
            base(new LabelEx.LabelEx())
        {
        }

        #endregion

        #region Properties

        public LabelEx.LabelEx LabelExControl
        {
            get
            {
                return Control as LabelEx.LabelEx;
            }
        }

        #endregion

        #region ToolTip Properties

        public ToolTipIcon ToolTipIcon
        {
            get { return LabelExControl.ToolTipIcon; }
            set { LabelExControl.ToolTipIcon = value; }
        }

        public bool ToolTipIsBalloon
        {
            get { return LabelExControl.ToolTipIsBalloon; }
            set { LabelExControl.ToolTipIsBalloon = value; }
        }

        /// <summary>
        /// Tells the property grid to edit this text with the multiline string editor, so a tip can
        /// span several lines.
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public string ToolTipText
        {
            get { return LabelExControl.ToolTipText; }
            set { LabelExControl.ToolTipText = value; }
        }

        public string ToolTipTitle
        {
            get { return LabelExControl.ToolTipTitle; }
            set { LabelExControl.ToolTipTitle = value; }
        }

        #endregion
    }
}
