using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// One flag of the tile. ClientRectangle and GPath are written by the tile's layout and raise
    /// nothing; GPath starts empty so a flag painted before any layout draws nothing.
    /// </summary>
    public class FlagProps : PropsBase
    {
        private Color _Color = SystemColors.ControlText;
        private bool _Visible = true;
        private FlagPosition _Position;
        private Padding _Padding;
        private Size _Size = new Size(8, 8);
        private FlagType _Type;

        public event Action<FlagChange> FlagPropsChanged;

        public Color Color { get { return _Color; } set { Set(ref _Color, value); } }

        public bool Visible { get { return _Visible; } set { Set(ref _Visible, value); } }

        public FlagPosition Position { get { return _Position; } set { Set(ref _Position, value); } }

        public Padding Padding { get { return _Padding; } set { Set(ref _Padding, value); } }

        public Size Size { get { return _Size; } set { Set(ref _Size, value); } }

        public FlagType Type { get { return _Type; } set { Set(ref _Type, value); } }

        public Rectangle ClientRectangle { get; set; }

        public GraphicsPath GPath { get; set; } = new GraphicsPath();

        protected override void OnChanged(string property)
        {
            FlagPropsChanged?.Invoke((FlagChange)Enum.Parse(typeof(FlagChange), property));
        }
    }
}
