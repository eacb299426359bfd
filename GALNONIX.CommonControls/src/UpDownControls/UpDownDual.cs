/*
 * A panel with two NumericUpDown boxes, their labels and a title, kept in step with an IntValues
 * value. Assigning Value pushes One and Two into the boxes. A box's ValueChanged handler copies
 * its number back through the same Value setter, and the equality check in each handler stops the
 * round trip. The label, limit and step properties keep a backing field and forward it to the
 * matching inner control. InitializeComponent must run before any of these setters, because they
 * all write to the inner controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static GALNONIX.CommonControls.CodeDesignStrings;

namespace GALNONIX.CommonControls.UpDownControls
{
    /// <summary>
    /// Edits One and Two of an IntValues through two NumericUpDown boxes. Three and Four are kept
    /// in Value but never shown.
    /// </summary>
    public class UpDownDual : UserControl
    {
        /// <summary>
        /// Holds all four parts of the value, but only One and Two are bound to boxes.
        /// </summary>
        private IntValues _value;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelTitle;
        private NumericUpDown numericUpDownOne;
        private Label labelTwo;
        private Label labelOne;
        private NumericUpDown numericUpDownTwo;

        public UpDownDual()
        {
            // The field is written directly, not through Value, so the boxes are left at their
            // default of 0, which already matches.
            InitializeComponent();
            // These setters leave the all-equal flag clear, so Value.All reads -1.
            _value.One = 0;
            _value.Two = 0;
        }


        #region Properties

        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public IntValues Value
        {
            get => _value;
            // Example: assigning One=5, Two=7 sets box one to 5. Its handler then sees 5 ==
            // Value.One and returns, and box two is handled the same way.
            set
            {
                _value = value;
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum to
                // Maximum, so the limits must allow the value first. The box raises ValueChanged
                // only when its value differs, which ends the round trip through the handlers.
                numericUpDownOne.Value = value.One;
                // If this assignment throws, _value and box one already hold the new values.
                numericUpDownTwo.Value = value.Two;
            }
        }

        /// <summary>
        /// Starts with the same constant that InitializeComponent puts on labelTitle, so the getter
        /// matches the label before any set.
        /// </summary>
        private string _text_title = TextMotorPower;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TextTitle
        {
            get => _text_title;
            set
            {
                _text_title = value;
                labelTitle.Text = value;
            }
        }

        /// <summary>
        /// Starts with the same text that InitializeComponent gives labelOne.
        /// </summary>
        private string _text_one = "馬達電力1";
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TextOne
        {
            get => _text_one;
            set
            {
                _text_one = value;
                labelOne.Text = value;
            }
        }

        private string _text_two = "馬達電力2";
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TextTwo
        {
            get => _text_two;
            set
            {
                _text_two = value;
                labelTwo.Text = value;
            }
        }

        /// <summary>
        /// 100 is also NumericUpDown's own default Maximum, and InitializeComponent leaves it
        /// unchanged. The defaults for Minimum (0) and Increment (1) match in the same way.
        /// </summary>
        private int _maximum_one = 100;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MaximumOne
        {
            get => _maximum_one;
            set
            {
                // The field keeps what was assigned. It is not read back from the box afterwards.
                _maximum_one = value;
                // Lowering a limit can clamp the box's current value. The clamp raises
                // ValueChanged, which updates Value.
                numericUpDownOne.Maximum = value;
            }
        }

        private int _maximum_two = 100;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MaximumTwo
        {
            get => _maximum_two;
            set
            {
                _maximum_two = value;
                numericUpDownTwo.Maximum = value;
            }
        }

        private int _minimum_one;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MinimumOne
        {
            get => _minimum_one;
            set
            {
                // Raising the minimum above the shown number clamps it upward, which raises
                // ValueChanged the same way a lowered maximum does.
                _minimum_one = value;
                numericUpDownOne.Minimum = value;
            }
        }

        private int _minimum_two;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MinimumTwo
        {
            get => _minimum_two;
            set
            {
                _minimum_two = value;
                numericUpDownTwo.Minimum = value;
            }
        }
        
        private int _increment_one = 1;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int IncrementOne
        {
            get => _increment_one;
            set
            {
                // Zero or negative steps are ignored, and the previous step stays.
                if (value <= 0) return;

                _increment_one = value;
                numericUpDownOne.Increment = value;
            }
        }

        private int _increment_two = 1;
        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int IncrementTwo
        {
            get => _increment_two;
            set
            {
                // As with IncrementOne, a step of zero or less leaves both the field and the box
                // unchanged.
                if (value <= 0) return;

                _increment_two = value;
                numericUpDownTwo.Increment = value;
            }
        }
        #endregion

        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public event EventHandler ValueOneChanged
        {
            // The handler goes straight onto the inner box, so the sender is the NumericUpDown.
            // The internal handler was added first in InitializeComponent, so Value is already
            // updated when subscribers run.
            add => numericUpDownOne.ValueChanged += value;
            remove => numericUpDownOne.ValueChanged -= value;
        }

        [Category("_Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public event EventHandler ValueTwoChanged
        {
            // Subscribers here get the inner NumericUpDown as sender, as with ValueOneChanged.
            add => numericUpDownTwo.ValueChanged += value;
            remove => numericUpDownTwo.ValueChanged -= value;
        }

        /// <summary>
        /// Example: Value.One is 5 and the user spins the box to 6. The copy gets One=6 and is
        /// assigned, so the setter writes 6 back to box one with no change and Two back to box two
        /// with no change, and no further events follow.
        /// </summary>
        private void numericUpDownOne_ValueChanged(object sender, EventArgs e)
        {
            // IntValues is a struct, so the copy is changed and then assigned back; Value.One = x
            // would change only a temporary. Setting One clears the all-equal flag, so a box that
            // already shows Value, as when Value itself was assigned, writes nothing back.
            if ((int)numericUpDownOne.Value == Value.One) return;
            var value = Value;
            value.One = (int)numericUpDownOne.Value;
            Value = value;
        }

        private void numericUpDownTwo_ValueChanged(object sender, EventArgs e)
        {
            if ((int)numericUpDownTwo.Value == Value.Two) return;
            var value = Value;
            value.Two = (int)numericUpDownTwo.Value;
            Value = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title spans both columns in row 0. The boxes sit in column 0 of rows 1 and 2, with
        /// their labels in column 1. The internal ValueChanged handlers are attached here, from the
        /// constructor, before outside code can subscribe.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelTitle = new Label();
            this.numericUpDownOne = new NumericUpDown();
            this.labelTwo = new Label();
            this.labelOne = new Label();
            this.numericUpDownTwo = new NumericUpDown();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownOne)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownTwo)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.numericUpDownOne, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelTwo, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelOne, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.numericUpDownTwo, 0, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(161, 112);
            this.tableLayoutPanel.TabIndex = 113;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.labelTitle, 2);
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Margin = new Padding(0, 0, 0, 2);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(49, 25);
            this.labelTitle.TabIndex = 110;
            this.labelTitle.Text = TextMotorPower;
            // 
            // numericUpDownOne
            // 
            this.numericUpDownOne.AutoSize = true;
            this.numericUpDownOne.Dock = DockStyle.Fill;
            this.numericUpDownOne.Location = new Point(6, 33);
            this.numericUpDownOne.Margin = new Padding(6);
            this.numericUpDownOne.Name = "numericUpDownOne";
            this.numericUpDownOne.Size = new Size(73, 29);
            this.numericUpDownOne.TabIndex = 102;
            this.numericUpDownOne.TextAlign = HorizontalAlignment.Center;
            this.numericUpDownOne.ValueChanged += new EventHandler(this.numericUpDownOne_ValueChanged);
            // 
            // labelTwo
            // 
            this.labelTwo.AutoSize = true;
            this.labelTwo.Dock = DockStyle.Fill;
            this.labelTwo.Location = new Point(85, 68);
            this.labelTwo.Margin = new Padding(0);
            this.labelTwo.Name = "labelTwo";
            this.labelTwo.Size = new Size(76, 41);
            this.labelTwo.TabIndex = 107;
            this.labelTwo.Text = "馬達電力2";
            this.labelTwo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelOne
            // 
            this.labelOne.AutoSize = true;
            this.labelOne.Dock = DockStyle.Fill;
            this.labelOne.Location = new Point(85, 27);
            this.labelOne.Margin = new Padding(0);
            this.labelOne.Name = "labelOne";
            this.labelOne.Size = new Size(76, 41);
            this.labelOne.TabIndex = 103;
            this.labelOne.Text = "馬達電力1";
            this.labelOne.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownTwo
            // 
            this.numericUpDownTwo.AutoSize = true;
            this.numericUpDownTwo.Dock = DockStyle.Fill;
            this.numericUpDownTwo.Location = new Point(6, 74);
            this.numericUpDownTwo.Margin = new Padding(6);
            this.numericUpDownTwo.Name = "numericUpDownTwo";
            this.numericUpDownTwo.Size = new Size(73, 29);
            this.numericUpDownTwo.TabIndex = 106;
            this.numericUpDownTwo.TextAlign = HorizontalAlignment.Center;
            this.numericUpDownTwo.ValueChanged += new EventHandler(this.numericUpDownTwo_ValueChanged);
            // 
            // UpDownDual
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "UpDownDual";
            this.Size = new Size(161, 112);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownOne)).EndInit();
            ((ISupportInitialize)(this.numericUpDownTwo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
