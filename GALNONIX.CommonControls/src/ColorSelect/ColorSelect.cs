/*
 * A colour picker control: a bordered swatch label next to a caption label. Clicking either label
 * opens a ColorDialog set up from the AllowFullOpen, FullOpen, ShowHelp and CustomColors
 * properties. A confirmed choice goes through the Color setter, which repaints the swatch and
 * raises OnColorChange. AdjustLocation places the caption around the swatch according to Align and
 * shrinks the control to fit both labels. It runs on Load, whenever the auto-sized caption
 * resizes, and when Align changes.
 */
namespace GALNONIX.CommonControls.ColorSelect
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for ucColorSelect.
	/// </summary>
	[DefaultEvent("OnColorChange")]
	[DefaultBindingProperty("Color")]
	public class ColorSelect: System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Handlers receive the newly assigned colour.
		/// </summary>
		public delegate void ColorChange(Color color);

		private ContentAlignment _Align = ContentAlignment.MiddleRight;
		private bool _AllowFullOpen = true;
		private Color _Color = SystemColors.Control;
		private int[] _CustomColors;
		private bool _FullOpen = true;
		private string myProperty;
		private bool _ShowHelp = true;

		private string _Text = string.Empty;
		/// <summary>
		/// Multicast backing delegate for OnColorChange; it is null while nobody is subscribed,
		/// hence the null-conditional invoke in the Color setter.
		/// </summary>
		private ColorChange ColorChangeDelegate;

		private System.ComponentModel.IContainer components;
		private Label lblColor;
		private Label lblText;

		#region Constructors

		public ColorSelect()
		{
			InitializeComponent();
			// The caption starts as Text does, empty, not with the designer's placeholder.
			this.lblText.Text = this._Text;
		}

		#endregion Constructors

		#region Public Event

		[Category("_Properties")]
		public event ColorChange OnColorChange
		{
			add { this.ColorChangeDelegate = (ColorChange) System.Delegate.Combine(this.ColorChangeDelegate, value); }
			remove { this.ColorChangeDelegate = (ColorChange) System.Delegate.Remove(this.ColorChangeDelegate, value); }
		}

		#endregion Public Event

		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		public ContentAlignment Align
		{
			get { return this._Align; }
			set
			{
				// An unchanged value skips the relayout.
				if (this._Align == value)
					return;
				this._Align = value;
				this.AdjustLocation();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		public bool AllowFullOpen
		{
			get { return this._AllowFullOpen; }
			set { _AllowFullOpen = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		[Bindable(true)]
		public Color Color
		{
			get { return this._Color; }
			set
			{
				// Assigning the current value raises no event; a cancelled dialog returns the old
				// colour, so cancelling never notifies subscribers.
				if (this._Color == value)
					return;
				this._Color = value;
				this.lblColor.BackColor = value;
				this.lblColor.Refresh();
				// Subscribers run after the swatch has already been repainted with the new colour.
				this.ColorChangeDelegate?.Invoke(value);
			}
		}

		[Category("_Properties")]
		[Browsable(false)]
		public int[] CustomColors
		{
			// Stays null until the dialog is first confirmed; DisplayColorDialog seeds the dialog
			// with it and stores the dialog's list back.
			get { return this._CustomColors; }
			set { this._CustomColors = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		public bool FullOpen
		{
			get { return this._FullOpen; }
			set { this._FullOpen = value; }
		}

		[Bindable(true)]
		public string MyProperty
		{
			get { return this.myProperty; }
			set { this.myProperty = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		public bool ShowHelp
		{
			get { return this._ShowHelp; }
			set { _ShowHelp = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("_Properties")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public override string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				if (this._Text == value)
					return;
				this._Text = value;
				// lblText is AutoSize, so new text can change its size, and lblText_Resize then
				// re-runs AdjustLocation.
				this.lblText.Text = value;
				this.lblText.Refresh();
			}
		}

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Lays out the two labels for _Align with a zero gap and sets the control's Size to their
		/// bounding box. Only TopCenter, MiddleLeft and BottomCenter have their own cases; every
		/// other alignment, TopLeft for instance, uses the caption-on-the-right layout.
		/// </summary>
		private void AdjustLocation()
		{
			int gap;
			int w, h;

			// Only sz.Height is used, to tell whether the caption has any text to show.
			Size sz = TextRenderer.MeasureText(this.lblText.Text, this.lblText.Font);
			gap = 0;

			switch (this._Align)
			{
				// Caption sits above the swatch, and the narrower label is centred under the
				// wider. Example: swatch 23 px wide, caption 13 px gives caption x = (23 - 13) / 2
				// = 5 and width 23.
				case ContentAlignment.TopCenter:
					this.lblText.TextAlign = ContentAlignment.BottomCenter;

					if (sz.Height > 0)
					{

						if (lblText.Width < lblColor.Width)
						{
							w = lblColor.Width;
							lblText.Location = new Point(((lblColor.Width - lblText.Width)) / 2, 0);
							lblColor.Location = new Point(0, lblText.Height + gap);
						}
						else
						{
							w = lblText.Width;
							lblText.Location = new Point(0, 0);
							lblColor.Location = new Point(((lblText.Width - lblColor.Width)) / 2, lblText.Height + gap);
						}

						// With a 13 px caption and 14 px swatch, h = 13 + 0 + 14 = 27.
						h = lblText.Height + gap + lblColor.Height;
					}
					else
					{
						// With no caption text, the control is sized to the swatch alone.
						lblColor.Location = new Point(0, 0);
						h = lblColor.Height;
						w = lblColor.Width;
					}
					break;
				// Caption on the left; the height comes from the swatch only.
				case ContentAlignment.MiddleLeft:
					this.lblText.TextAlign = ContentAlignment.MiddleLeft;

					lblText.Location = new Point(0, 0);
					lblColor.Location = new Point(lblText.Width + gap, 0);
					w = lblColor.Width + gap + lblText.Width;
					h = lblColor.Height;
					break;
				case ContentAlignment.BottomCenter:
					// Mirror of TopCenter: swatch on top, caption below it.
					this.lblText.TextAlign = ContentAlignment.TopCenter;
					this.lblText.Location = new Point(0, lblColor.Height + gap);

					if (sz.Height > 0)
					{
						if (lblText.Width < lblColor.Width)
						{
							w = lblColor.Width;
							this.lblText.Location = new Point(((lblColor.Width - lblText.Width)) / 2, lblColor.Height + gap);
							this.lblColor.Location = new Point(0, 0);
						}
						else
						{
							w = lblText.Width;
							lblColor.Location = new Point(((lblText.Width - lblColor.Width)) / 2, 0);
							this.lblText.Location = new Point(0, lblColor.Height + gap);
						}

						h = lblColor.Height + gap + lblText.Height;
					}
					else
					{
						lblColor.Location = new Point(0, 0);
						h = lblColor.Height;
						w = lblColor.Width;
					}

					break;
				// Example: swatch 23 px, caption 28 px puts the caption at x = 23, giving a
				// control 51 x 14.
				default:
					this.lblText.TextAlign = ContentAlignment.MiddleRight;

					this.lblColor.Location = new Point(0, 0);
					this.lblText.Location = new Point(lblColor.Width + gap, 0);
					w = lblColor.Width + gap + lblText.Width;
					h = lblColor.Height;
					break;
			}

			this.Size = new Size(w, h);
		}

		/// <summary>
		/// Display color dialog.
		/// </summary>
		private Color DisplayColorDialog(Color oColor)
		{
			// The dialog opens on the colour passed in, with this control's dialog options.
			using (ColorDialog objDlg = new ColorDialog
			{
				AllowFullOpen = AllowFullOpen,
				FullOpen = FullOpen,
				ShowHelp = ShowHelp,
				CustomColors = CustomColors,
				Color = oColor
			})
			{
				if (objDlg.ShowDialog() == DialogResult.OK)
				{
					// Custom colours defined in the dialog are kept for its next opening.
					CustomColors = objDlg.CustomColors;
					return objDlg.Color;
				}
				else
				{
					// Cancel returns the original colour, so the Color setter sees no change.
					return oColor;
				}
			}
		}

		private void ucColorSelect_Load(object sender, System.EventArgs e)
		{
			// Lays out once the control is loaded, using the caption's final size.
			this.AdjustLocation();
		}

		private void OnSelectColor(object sender, System.EventArgs e)
		{
			// The result goes through the Color setter, so the event fires only when the colour
			// actually differs.
			this.Color = this.DisplayColorDialog(lblColor.BackColor);
		}

		private void OnMouseEnterLabel(object sender, System.EventArgs e)
		{
			// Only the swatch switches the cursor to a hand, although the caption also opens the
			// dialog.
			this.Cursor = Cursors.Hand;

		}

		private void OnMouseLeaveLabel(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void lblText_Resize(object sender, System.EventArgs e)
		{
			this.AdjustLocation();
		}
		#endregion Private Methods

		#region Inherited from Component

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Inherited from Component

		#region Windows Controler Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblColor = new Label();
			this.lblText = new Label();
			this.SuspendLayout();

			this.lblColor.BorderStyle = BorderStyle.FixedSingle;
			this.lblColor.Location = new Point(0, 0);
			this.lblColor.Margin = new Padding(0);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new Size(23, 14);
			this.lblColor.TabIndex = 0;
			this.lblColor.Click += new System.EventHandler(this.OnSelectColor);
			this.lblColor.MouseEnter += new System.EventHandler(this.OnMouseEnterLabel);
			this.lblColor.MouseLeave += new System.EventHandler(this.OnMouseLeaveLabel);
			this.lblText.AutoSize = true;
			this.lblText.Location = new Point(23, 0);
			this.lblText.Margin = new Padding(0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(28, 13);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "Label2";
			this.lblText.Click += new System.EventHandler(this.OnSelectColor);
			this.lblText.Resize += new System.EventHandler(this.lblText_Resize);
			this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblColor);
			this.Name = "ucColorSelect";
			this.Size = new Size(56, 18);
			this.Load += new System.EventHandler(this.ucColorSelect_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Windows Designer

	}
}
