using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// The frame drawn inside the tile. Any change re-lays out the whole tile.
    /// </summary>
    public class BorderProps : PropsBase
    {
        private Color _Color = SystemColors.ControlText;
        private bool _Enabled = true;
        private bool _Visible = true;
        private Padding _Margin;
        private int _Width = 1;
        private Padding _Padding;

        public event Action<BorderChange> BorderPropsChanged;

        public Color Color { get { return _Color; } set { Set(ref _Color, value); } }

        public bool Enabled { get { return _Enabled; } set { Set(ref _Enabled, value); } }

        public bool Visible { get { return _Visible; } set { Set(ref _Visible, value); } }

        /// <summary>
        /// Space outside the stroke.
        /// </summary>
        public Padding Margin { get { return _Margin; } set { Set(ref _Margin, value); } }

        public int Width { get { return _Width; } set { Set(ref _Width, value); } }

        /// <summary>
        /// Space inside the stroke.
        /// </summary>
        public Padding Padding { get { return _Padding; } set { Set(ref _Padding, value); } }

        /// <summary>
        /// Per side Margin + Width while Enabled, else 0: where the texts may start.
        /// </summary>
        public Padding Offsets
        {
            get
            {
                if (!Enabled) { return new Padding(0); }
                return new Padding(Margin.Left + Width, Margin.Top + Width, Margin.Right + Width, Margin.Bottom + Width);
            }
        }

        protected override void OnChanged(string property)
        {
            BorderPropsChanged?.Invoke((BorderChange)Enum.Parse(typeof(BorderChange), property));
        }
    }
}
