/*
 * Wraps a drop-down-list ComboBox with a clear button and a caption label laid out to its right.
 * While an item is selected the caption is bold and blue; it turns regular again when the
 * selection is cleared. Clicking the clear button or the caption clears the selection and raises
 * SelectionCleared. The combo's width comes from CharacterCount, not from its items. AdjustUI
 * sizes the button from the combo's height, and ComboBoxEx_Resize then lays the three controls out
 * left to right and resizes the whole control.
 */
namespace GALNONIX.CommonControls.ComboBoxEx
{
	using Common;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using GALNONIX.CommonControls.NoFocusCueButton;

	[DefaultEvent("SelectionChangeCommitted")]
	[ToolboxBitmap(typeof(ComboBox))]
	public class ComboBoxEx: UserControl
	{
		#region Event Handler

		/// <summary>
		/// Raised only when ClearSelection finds an item selected.
		/// </summary>
		public event EventHandler SelectionCleared;
		public event EventHandler SelectedIndexChanged
		{
			// Handlers attach to the inner combo, so the sender they receive is that ComboBox, not
			// this control.
			add { this.cbo.SelectedIndexChanged += value; }
			remove { this.cbo.SelectedIndexChanged -= value; }
		}

		public event EventHandler SelectionChangeCommitted
		{
			add { this.cbo.SelectionChangeCommitted += value; }
			remove { this.cbo.SelectionChangeCommitted -= value; }
		}

		#endregion Event Handler

		#region Private Member
		/// <summary>
		/// Combo width measured in 'H' characters; the setter raises any value below 2 to 2.
		/// </summary>
		private int fCharacterCount = 1;

		private System.ComponentModel.IContainer components;
		private ComboBox cbo;
		private Label lblText;
		private NoFocusCueButton cmdClear;

		#endregion Private Member

		#region Constructor

		public ComboBoxEx()
		{
			this.InitializeComponent();
			this.AdjustUI();
		}
		#endregion Constructor

		#region Public Properties

		public ComboBox.ObjectCollection Items
		{
			get { return this.cbo.Items; }
		}

		public bool Sorted
		{

			get { return this.cbo.Sorted; }
			set { this.cbo.Sorted = value; }

		}

		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get
			{
				return this.lblText.Text;
			}
			set
			{
				// A new caption changes the total width, so the layout is recomputed.
				this.lblText.Text = value;
				this.AdjustUI();
			}
		}

		[Browsable(false)]
		public object DataSource
		{
			get { return this.cbo.DataSource; }
			set
			{
				// A combo cannot be sorted while bound, so the data source keeps its own order.
				if (value != null)
					this.cbo.Sorted = false;
				this.cbo.DataSource = value;
				if (value != null)
				{
					// Binding can preselect an item; these resets leave the combo with no
					// selection.
					this.cbo.SelectedIndex = -1;
					this.cbo.SelectedItem = null;
					// The drop-down list is widened to fit the widest item text.
					this.cbo.DropDownWidth = ComputeDropDownWidth(this.cbo);
				}
			}
		}

		#region Private Helper Method

		/// <summary>
		/// Example: widest item 120 px and a 17 px scrollbar give 120 + 17 + 4 = 141; with no items
		/// the result is just the scrollbar width plus 4.
		/// </summary>
		private static int ComputeDropDownWidth(ComboBox c)
		{
			int hsize = 0;
			foreach (var item in c.Items)
			{
				int hsize1 = TextRenderer.MeasureText(c.GetItemText(item), c.Font).Width;
				if (hsize1 > hsize)
					hsize = hsize1;
			}

			return hsize + SystemInformation.VerticalScrollBarWidth + 4;
		}
		#endregion Private Helper Method


		[Browsable(false)]
		public int SelectedIndex
		{

			get { return this.cbo.SelectedIndex; }
			set
			{
				// Setting -1 skips this step; OnIndexChanged restyles the caption whenever the
				// index really changes.
				if (value != -1)
				{
					this.MarkCaptionSelected();
				}
				this.cbo.SelectedIndex = value;
			}
		}

		[Browsable(false)]
		public object SelectedItem
		{

			get { return this.cbo.SelectedItem; }
			set
			{
				if (value != null)
				{
					this.MarkCaptionSelected();
				}
				this.cbo.SelectedItem = value;
			}
		}

		public int CharacterCount
		{
			get { return this.fCharacterCount; }
			set
			{
				if (value < 2)
					value = 2;

				this.fCharacterCount = value;
				this.AdjustUI();
			}
		}
		#endregion Public Properties

		#region Public Method
		public void ClearSelection()
		{
			// The event fires before the index is reset, so handlers can still read the old
			// selection.
			if (this.cbo.SelectedIndex != -1)
				this.OnSelectionCleared();

			// This raises SelectedIndexChanged, and OnIndexChanged resets the caption style again.
			this.cbo.SelectedIndex = -1;
			this.cbo.SelectedItem = null;
		}

		public void BeginUpdate()
		{
			this.cbo.BeginUpdate();
		}

		public void EndUpdate()
		{
			this.cbo.EndUpdate();
		}

		public int FindString(string s)
		{
			return this.cbo.FindString(s);
		}

		public int FindStringExact(string s)
		{
			return this.cbo.FindStringExact(s);
		}
		#endregion Public Method

		#region Private Method
		/// <summary>
		/// Overrides should call the base method to keep both the caption reset and the event.
		/// </summary>
		protected virtual void OnSelectionCleared()
		{
			this.MarkCaptionCleared();
			this.SelectionCleared?.Invoke(this, EventArgs.Empty);
		}

		private void OnClick(object sender, System.EventArgs e)
		{
			this.ClearSelection();
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			this.ComboBoxEx_Resize();
		}

		private void ComboBoxEx_Resize()
		{
			// The caption is measured in bold so the layout leaves room for the selected style;
			// afterwards its font is rebuilt from the control's Font in the saved style.
			FontStyle fs = this.lblText.Font.Style;
			this.SuspendLayout();

			this.lblText.Font = new Font(this.lblText.Font, FontStyle.Bold);
			int wtxt = TextRenderer.MeasureText(this.lblText.Text, this.lblText.Font).Width;

			this.cbo.Left = 0;
			// Width of fCharacterCount 'H' characters built by StringLib.Repeat, plus room for a
			// scrollbar.
			this.cbo.Width = TextRenderer.MeasureText(StringLib.Repeat('H', this.fCharacterCount), this.Font).Width + SystemInformation.VerticalScrollBarWidth;

			this.cmdClear.Left = this.cbo.Left + this.cbo.Width;
			this.lblText.Left = this.cmdClear.Left + this.cmdClear.Width + 2;

			// Example: combo 100, button 24, caption 40 gives 100 + 24 + 40 + 8 = 172.
			int wholewidth = cbo.Width + cmdClear.Width + wtxt + 8;
			int wholeheight = this.cbo.Top + this.cbo.Height;
			this.Size = new Size(wholewidth, wholeheight);

			this.lblText.Font = new Font(this.Font, fs);
			this.ResumeLayout();
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			this.AdjustUI();
		}

		private void AdjustUI()
		{

			// The button is a square 2 px taller than the combo; putting the combo at Top 1
			// centres it vertically against the button.
			this.cmdClear.Size = new Size(this.cbo.Height + 2, this.cbo.Height + 2);

			this.cbo.Top = 1;
			this.cmdClear.Top = 0;
			// Centres the caption vertically on the button.
			this.lblText.Top = (this.cmdClear.Height - this.lblText.Height) / 2;
			this.ComboBoxEx_Resize();
		}

		private void OnIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbo.SelectedIndex != -1)
			{
				this.MarkCaptionSelected();
			}
			else
			{
				this.MarkCaptionCleared();
			}
		}

		private void MarkCaptionCleared()
		{
			// Only the style changes; the caption keeps its current font family and size.
			this.lblText.Font = new Font(this.lblText.Font, FontStyle.Regular);
			this.lblText.ForeColor = SystemColors.ControlText;
		}

		private void MarkCaptionSelected()
		{
			this.lblText.Font = new Font(this.lblText.Font, FontStyle.Bold);
			this.lblText.ForeColor = Color.Blue;
		}

		private void OnSelectedClick(object sender, System.EventArgs e)
		{
			this.ClearSelection();
		}
		#endregion Private Method

		#region Inherited from Component

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.cbo = new ComboBox();
			this.lblText = new Label();
			this.cmdClear = new NoFocusCueButton();

			this.SuspendLayout();

			this.cbo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbo.Location = new Point(0, 0);
			this.cbo.Margin = new Padding(0);
			this.cbo.Name = "cbo";
			this.cbo.Size = new Size(80, 32);
			this.cbo.Sorted = true;
			this.cbo.TabIndex = 0;
			this.cbo.SelectedIndexChanged += new System.EventHandler(this.OnIndexChanged);

			this.lblText.AutoSize = true;
			this.lblText.BackColor = SystemColors.Control;
			this.lblText.Location = new Point(121, 3);
			this.lblText.Margin = new Padding(0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(51, 25);
			this.lblText.TabIndex = 51;
            this.lblText.Text = "label1";
			this.lblText.TextAlign = ContentAlignment.BottomLeft;
			this.lblText.Click += new System.EventHandler(this.OnSelectedClick);

			this.cmdClear.Image = Resources2.GetIco12x12Blank();
			this.cmdClear.Location = new Point(83, 3);
			this.cmdClear.Margin = new Padding(0);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new Size(32, 32);
			this.cmdClear.TabIndex = 52;
			this.cmdClear.TabStop = false;
			this.cmdClear.UseVisualStyleBackColor = true;
			this.cmdClear.Click += new System.EventHandler(this.OnClick);

			this.AutoScaleDimensions = new SizeF(11.0F, 24.0F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.cbo);
			this.Controls.Add(this.cmdClear);
			this.Name = "ComboBoxEx";
			this.Size = new Size(304, 42);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Resize += new System.EventHandler(this.OnResize);

			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Designer
	}
}
