using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// Look and place of one text of the tile; the text itself comes from DataProps. The two
    /// rectangles are layout results written by the tile and raise nothing.
    /// </summary>
    public class TextProps : PropsBase
    {
        private Color _ForeColor = SystemColors.ControlText;
        private Color _BackColor = SystemColors.Control;
        private bool _Visible = true;
        private Font _Font = Control.DefaultFont;
        private Padding _Padding;
        private ContentPosition _Position;

        public event Action<TextChange> TextPropChanged;

        public Color ForeColor { get { return _ForeColor; } set { Set(ref _ForeColor, value); } }

        public Color BackColor { get { return _BackColor; } set { Set(ref _BackColor, value); } }

        public bool Visible { get { return _Visible; } set { Set(ref _Visible, value); } }

        public Font Font { get { return _Font; } set { Set(ref _Font, value); } }

        public Padding Padding { get { return _Padding; } set { Set(ref _Padding, value); } }

        public ContentPosition Position { get { return _Position; } set { Set(ref _Position, value); } }

        public Rectangle BackRectangle { get; set; }

        public Rectangle TextRectangle { get; set; }

        protected override void OnChanged(string property)
        {
            TextPropChanged?.Invoke((TextChange)Enum.Parse(typeof(TextChange), property));
        }
    }
}
