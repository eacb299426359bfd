/*
 * Static helpers for WinForms layout and painting: measuring text, sizing a control to its text,
 * changing its font size, drawing borders, measuring DataGridView content, mapping cell alignment
 * to text flags, painting text in a rectangle and checking one menu item in a group. Measurements
 * come from TextRenderer, and the MinTextSize overloads add a fixed margin when EnvironmentLib
 * reports Mono on Unix. The DrawBorder overloads all forward to the nine-argument one, filling in
 * width 1, all four sides and a solid style where not given. Each call reads the control's current
 * text, font and padding at that moment.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using NLog;

namespace GALNONIX.Common
{
    /// <summary>
    /// Has only static members, so the public constructor creates an instance with no state.
    /// </summary>
    public class Gui
    {
        public Gui()
        {}

        #region Measures

        public static Size MinTextSize( string text, Font font, TextFormatFlags textFormatFlags )
        {
            // Size.Empty gives no proposed bounds to fit the text into.
            var sz = TextRenderer.MeasureText( text, font, Size.Empty, textFormatFlags );
            // On Mono under Unix the result grows by 4 pixels in width and 2 in height, so 50x13
            // becomes 54x15; elsewhere it is returned as measured.
            if ( EnvironmentLib.IsMonoUnix() )
            {
                sz.Width += 4;
                sz.Height += 2;
            }

            return sz;
        }

        public static Size MinTextSize( string text, Font font )
        {
            // NoPrefix keeps an ampersand as literal text and NoPadding drops the side padding
            // TextRenderer adds, giving a tighter size than the default flags.
            var sz = TextRenderer.MeasureText( text, font, Size.Empty,
                                               (TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding) );
            if ( EnvironmentLib.IsMonoUnix() )
            {
                sz.Width += 4;
                sz.Height += 2;
            }

            return sz;
        }

        public static Size MinTextSize( string text, Font font, TextFormatFlags textFormatFlags, PaintEventArgs e )
        {
            // Measures against the paint event's Graphics, so the result follows the device
            // currently drawing.
            var sz = TextRenderer.MeasureText( e.Graphics, text, font, Size.Empty, textFormatFlags );
            if ( EnvironmentLib.IsMonoUnix() )
            {
                sz.Width += 4;
                sz.Height += 2;
            }

            return sz;
        }

        public static Size MinTextSize( string text, Font font, PaintEventArgs e )
        {
            var sz = TextRenderer.MeasureText( e.Graphics, text, font, Size.Empty,
                                               (TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding) );
            if ( EnvironmentLib.IsMonoUnix() )
            {
                sz.Width += 4;
                sz.Height += 2;
            }

            return sz;
        }

        #endregion

        /// <summary>
        /// Measurement uses default flags, so the result includes TextRenderer's own padding.
        /// </summary>
        public static void AdjustSizeToContent( Control ctrl )
        {
            var paddingTop    = ctrl.Padding.Top;
            var paddingBottom = ctrl.Padding.Bottom;
            var paddingLeft   = ctrl.Padding.Left;
            var paddingRight  = ctrl.Padding.Right;
            var sz            = TextRenderer.MeasureText( ctrl.Text, ctrl.Font );
            // Padding is added around the measured text: text measuring 60x15 with padding 3 on
            // every side gives a 66x21 control.
            ctrl.Size = new Size( sz.Width + paddingLeft + paddingRight, sz.Height + paddingTop + paddingBottom );
        }

        public static void AdjustHeightToContent( Control ctrl )
        {
            var paddingTop    = ctrl.Padding.Top;
            var paddingBottom = ctrl.Padding.Bottom;
            var sz            = TextRenderer.MeasureText( ctrl.Text, ctrl.Font );
            // Only the height changes; the current width is kept.
            ctrl.Size = new Size( ctrl.Width, sz.Height + paddingTop + paddingBottom );
        }

        public static void AdjustWidthToContent( Control ctrl )
        {
            var paddingLeft  = ctrl.Padding.Left;
            var paddingRight = ctrl.Padding.Right;
            var sz           = TextRenderer.MeasureText( ctrl.Text, ctrl.Font );
            ctrl.Size = new Size( sz.Width + paddingLeft + paddingRight, ctrl.Height );
        }

        public static void AdjustFontSize( Control ctrl, double size )
        {
            AdjustFontSize( ctrl, Convert.ToSingle( size ) );
        }

        public static void AdjustFontSize( Control ctrl, float size )
        {
            var f = ctrl.Font;
            // Builds a new Font with only the size replaced, keeping name, style, unit, character
            // set and vertical flag.
            ctrl.Font = new Font( f.Name, size, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont );
        }

        public static void DrawBorder( Control ctrl, Color color, PaintEventArgs e )
        {
            // Defaults to a 1-pixel solid border on all four sides.
            DrawBorder( ctrl, color, 1, true, true, true, true, ButtonBorderStyle.Solid, e );
        }

        public static void DrawBorder( Control ctrl, Color color, int width, PaintEventArgs e )
        {
            DrawBorder( ctrl, color, width, true, true, true, true, ButtonBorderStyle.Solid, e );
        }

        public static void DrawBorder( Control ctrl, Color color, bool left, bool top, bool right, bool bottom,
                                       PaintEventArgs e )
        {
            DrawBorder( ctrl, color, 1, left, top, right, bottom, ButtonBorderStyle.Solid, e );
        }

        public static void DrawBorder( Control ctrl, Color color, int width, bool left, bool top, bool right,
                                       bool bottom, PaintEventArgs e )
        {
            DrawBorder( ctrl, color, width, left, top, right, bottom, ButtonBorderStyle.Solid, e );
        }

        public static void DrawBorder( Control ctrl, Color color, int width, bool left, bool top, bool right,
                                       bool bottom, ButtonBorderStyle borderStyle, PaintEventArgs e )
        {
            // A side turned off is passed width 0 so it is not drawn, while the other sides share
            // the same color, width and style.
            ControlPaint.DrawBorder( e.Graphics, ctrl.ClientRectangle, 
                                     color, left ? width : 0, borderStyle, 
                                     color, top ? width : 0, borderStyle, 
                                     color, right ? width : 0, borderStyle, 
                                     color, bottom ? width : 0, borderStyle );
        }

        public static int DataGridViewWidth( DataGridView dgv )
        {
            // Adds up widths of visible columns only: columns of 100, 80 (hidden) and 50 give 150.
            // Row headers are not counted.
            var width = 0;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if ( col.Visible )
                {
                    width += col.Width;
                }
            }

            return width;
        }

        /// <summary>
        /// Sums only visible rows, and adds the header height only when asked. An empty grid gives
        /// 0 or the header height.
        /// </summary>
        public static int DataGridViewHeight( DataGridView dgv, bool includeHeader = false )
        {
            var height = includeHeader ? dgv.ColumnHeadersHeight : 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if ( row.Visible )
                {
                    height += row.Height;
                }
            }

            return height;
        }

        public static bool DataGridViewVScrollVisible( DataGridView dgv )
        {
            // Looks for a VScrollBar among the grid's child controls and reports whether any is
            // visible; false if none is found.
            return dgv.Controls.OfType<VScrollBar>().Any( vertScroll => vertScroll.Visible );
        }

        public static bool DataGridViewHScrollVisible( DataGridView dgv )
        {
            // Same check as the vertical one, for an HScrollBar child.
            return dgv.Controls.OfType<HScrollBar>().Any( horizScroll => horizScroll.Visible );
        }

        public static TextFormatFlags GetFlagsForContentAlignment( DataGridViewContentAlignment alignment )
        {
            // Starts from Default, which lays text out top-left, so TopLeft and any value not
            // listed, such as NotSet, map to it.
            var flags = TextFormatFlags.Default;
            switch (alignment)
            {
                case DataGridViewContentAlignment.BottomRight :
                    flags = TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case DataGridViewContentAlignment.MiddleRight :
                    flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case DataGridViewContentAlignment.MiddleCenter :
                    flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case DataGridViewContentAlignment.MiddleLeft :
                    // Left is the horizontal default, so MiddleLeft needs only the vertical flag,
                    // as BottomLeft needs only Bottom.
                    flags = TextFormatFlags.VerticalCenter;
                    break;
                case DataGridViewContentAlignment.BottomCenter :
                    flags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.BottomLeft :
                    flags = TextFormatFlags.Bottom;
                    break;
                case DataGridViewContentAlignment.TopLeft :
                    flags = TextFormatFlags.Default;
                    break;
                case DataGridViewContentAlignment.TopCenter :
                    flags = TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.TopRight :
                    flags = TextFormatFlags.Right;
                    break;
            }

            return flags;
        }

        public static void PaintText( String       text,
                                      Font         font,
                                      Color        foreColor,
                                      Color        backColor,
                                      Rectangle    rectangle,
                                      PaintEventArgs e,
                                      StringAlignment vAlign = StringAlignment.Near,
                                      StringAlignment hAlign = StringAlignment.Near )
        {
            // Fills the whole rectangle with the back color before the text is drawn, so earlier
            // content under it is covered.
            var brush = new SolidBrush( backColor );
            e.Graphics.FillRectangle( brush, rectangle );

            var textBrush    = new SolidBrush( foreColor );
            // The hint is set on the caller's Graphics and stays in effect for any drawing after
            // this call in the same paint.
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            // vAlign becomes LineAlignment and hAlign becomes Alignment; NoWrap keeps the text on
            // one line and overlong text is cut with an ellipsis.
            var stringFormat = new StringFormat
            {
                Alignment     = hAlign, LineAlignment = vAlign,
                FormatFlags   = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisCharacter
            };
            e.Graphics.DrawString( text, font, textBrush, rectangle, stringFormat );
            // The format and both brushes are created per call and disposed here once drawing is
            // done.
            stringFormat.Dispose();
            textBrush.Dispose();
            brush.Dispose();
        }

        public static void CheckMenuItemInGroup( ToolStripMenuItem parentMenu, ToolStripMenuItem checkedItem )
        {
            // Makes the group behave like radio items: each direct menu item is checked only if it
            // is checkedItem, so a checkedItem outside the group leaves all of them unchecked.
            foreach (var item in parentMenu.DropDownItems)
            {
                // Entries that are not ToolStripMenuItem, such as separators, are left untouched.
                if ( item is ToolStripMenuItem )
                {
                    var it = (ToolStripMenuItem)item;
                    it.Checked = it == checkedItem;
                }
            }
        }
    }
}
