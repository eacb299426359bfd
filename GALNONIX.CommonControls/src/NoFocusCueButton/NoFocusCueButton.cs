using System.Windows.Forms;

namespace GALNONIX.CommonControls.NoFocusCueButton
{
    /// <summary>
    /// A button that never draws the dotted focus rectangle, e.g. the clear button of ComboBoxEx.
    /// </summary>
    public class NoFocusCueButton : Button
    {
        protected override bool ShowFocusCues => false;
    }
}
