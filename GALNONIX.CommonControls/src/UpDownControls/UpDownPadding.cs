/*
 * Edits a System.Windows.Forms.Padding through four NumericUpDown boxes, one per side, each beside
 * a caption label in a two-column table. Assigning Value stores the padding and then writes all
 * four boxes. When a user changes a box, that box's private handler copies the stored padding,
 * replaces its side and assigns it back through Value. Range and step are set once for all four
 * boxes, and ValueChanged hands subscribers straight to the boxes' own events. The private
 * handlers are attached in InitializeComponent, before any outside subscriber can be added, so the
 * stored Value is already updated when outside handlers run.
 */
namespace GALNONIX.CommonControls.UpDownControls {
/// <summary>
/// Designer attribute naming the event the form designer offers first for this control.
/// </summary>
[System.ComponentModel.DefaultEvent("ValueChanged")]
public class UpDownPadding : System.Windows.Forms.UserControl {
/// <summary>
/// Holds the last padding pushed through Value. It starts with all sides at 0, which matches the
/// boxes' default value.
/// </summary>
private System.Windows.Forms.Padding paddingValue;
/// <summary>
/// Each caption field starts from the same DecryptString argument used for its label's Text in
/// InitializeComponent, so the getter and the label agree until a setter changes one of them.
/// </summary>
private string textTitle = StringDecryptor.DecryptString(-461679620);
private string textLeft = StringDecryptor.DecryptString(-461679634);
private string textTop = StringDecryptor.DecryptString(-461679643);
private string textRight = StringDecryptor.DecryptString(-461680109);
private string textBottom = StringDecryptor.DecryptString(-461680113);
/// <summary>
/// The 0..100 range and step of 1 match NumericUpDown's own defaults, so these fields agree with
/// the boxes before any setter runs.
/// </summary>
private int maximum = 100;
private int minimum;
private int increment = 1;
private System.ComponentModel.IContainer components;
private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
private System.Windows.Forms.Label titleLabel;
private System.Windows.Forms.Label bottomLabel;
private System.Windows.Forms.NumericUpDown leftUpDown;
private System.Windows.Forms.Label rightLabel;
private System.Windows.Forms.Label topLabel;
private System.Windows.Forms.NumericUpDown bottomUpDown;
private System.Windows.Forms.Label leftLabel;
private System.Windows.Forms.NumericUpDown topUpDown;
private System.Windows.Forms.NumericUpDown rightUpDown;
/// <summary>
/// The captions in the fields above are only applied when their setters run. Until then the labels
/// keep the text set in InitializeComponent.
/// </summary>
public UpDownPadding() {
InitializeComponent();
}
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("_Properties")]
public System.Windows.Forms.Padding Value {
get {
// Padding is a struct, so callers get a copy. Changing a side on the returned value does nothing
// until it is assigned back.
return paddingValue;
}
// The field is stored before the boxes are written. Change handlers that run during the writes
// then read the full new padding, not a half-updated one.
set {
paddingValue = value;
// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. Each side must
// lie within the range set through Minimum and Maximum, 0..100 by default.
leftUpDown.Value = value.Left;
topUpDown.Value = value.Top;
rightUpDown.Value = value.Right;
bottomUpDown.Value = value.Bottom;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
                DesignerSerializationVisibility.Visible)]
public string TextTitle {
get {
return textTitle;
}
set {
textTitle = value;
titleLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextLeft {
get {
return textLeft;
}
set {
textLeft = value;
leftLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextTop {
get {
return textTop;
}
set {
textTop = value;
topLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextRight {
get {
return textRight;
}
set {
textRight = value;
rightLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextBottom {
get {
return textBottom;
}
set {
textBottom = value;
bottomLabel.Text = value;
}
}
/// <summary>
/// All four boxes share one range. When a new limit falls outside a box's current value,
/// NumericUpDown moves that value to the limit.
/// </summary>
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int Maximum {
get {
return maximum;
}
set {
// Only this field and the boxes are written here. The stored padding changes only when a box value
// is pulled to the new limit and that box's handler runs.
maximum = value;
leftUpDown.Maximum = value;
topUpDown.Maximum = value;
rightUpDown.Maximum = value;
bottomUpDown.Maximum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int Minimum {
get {
return minimum;
}
set {
minimum = value;
leftUpDown.Minimum = value;
topUpDown.Minimum = value;
rightUpDown.Minimum = value;
bottomUpDown.Minimum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int Increment {
get {
return increment;
}
set {
// Zero and negative steps are ignored, so the previous step stays. NumericUpDown itself rejects a
// negative Increment.
if (value <= 0) {
return;
}
increment = value;
leftUpDown.Increment = value;
topUpDown.Increment = value;
rightUpDown.Increment = value;
bottomUpDown.Increment = value;
}
}
/// <summary>
/// The handler is attached to all four boxes. A change to one side raises it once, with that box as
/// sender. A Value assignment that changes three sides raises it three times.
/// </summary>
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
                 DesignerSerializationVisibility.Content)]
public event System.EventHandler ValueChanged {
add {
leftUpDown.ValueChanged += value;
topUpDown.ValueChanged += value;
rightUpDown.ValueChanged += value;
bottomUpDown.ValueChanged += value;
}
remove {
leftUpDown.ValueChanged -= value;
topUpDown.ValueChanged -= value;
rightUpDown.ValueChanged -= value;
bottomUpDown.ValueChanged -= value;
}
}
/// <summary>
/// Copies the stored padding, replaces one side and writes it back. Writing back sets every box
/// again, but NumericUpDown only raises ValueChanged when a value actually differs, so this does
/// not loop. The decimal to int cast drops any fraction, so 12.7 becomes 12.
/// </summary>
private void LeftUpDown_ValueChanged(object sender, System.EventArgs e) {
// When Value's setter writes this box, paddingValue already holds the new side, so this check
// matches and the handler returns at once. Example: Value set from (0,0,0,0) to (5,0,0,0) stores
// the field and writes 5 to leftUpDown. This check then sees 5 == 5 and stops.
if ((int)leftUpDown.Value == Value.Left) return;
// s is a copy of the struct. The new side reaches paddingValue and the other boxes only through
// the Value assignment below.
System.Windows.Forms.Padding s = Value;
s.Left = (int)leftUpDown.Value;
Value = s;
}
private void TopUpDown_ValueChanged(object sender, System.EventArgs e) {
// Same pattern as the left side. It skips when the box already matches the stored Top; otherwise
// it copies the padding, replaces Top and assigns it back.
if ((int)topUpDown.Value == Value.Top) return;
System.Windows.Forms.Padding s = Value;
s.Top = (int)topUpDown.Value;
Value = s;
}
private void RightUpDown_ValueChanged(object sender, System.EventArgs e) {
if ((int)rightUpDown.Value == Value.Right) return;
System.Windows.Forms.Padding s = Value;
s.Right = (int)rightUpDown.Value;
Value = s;
}
private void BottomUpDown_ValueChanged(object sender, System.EventArgs e) {
if ((int)bottomUpDown.Value == Value.Bottom) return;
System.Windows.Forms.Padding s = Value;
s.Bottom = (int)bottomUpDown.Value;
Value = s;
}
protected override void Dispose(bool disposing) {
if (disposing && components != null) {
components.Dispose();
}
base.Dispose(disposing);
}
/// <summary>
/// Builds a two-column, six-row table. Row 0 holds the title across both columns. Rows 1 to 4 hold
/// the left, top, right and bottom boxes in column 0, with their captions in column 1. Row 5 is a
/// fixed 24-pixel strip. Layout is suspended, and BeginInit/EndInit bracket the boxes, until all
/// children are placed. The boxes' TabIndex values are left 102, right 104, top 106 and bottom 108,
/// so Tab visits left, right, top, bottom rather than screen order.
/// </summary>
private void InitializeComponent() {
tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
titleLabel = new System.Windows.Forms.Label();
bottomLabel = new System.Windows.Forms.Label();
leftUpDown = new System.Windows.Forms.NumericUpDown();
rightLabel = new System.Windows.Forms.Label();
topLabel = new System.Windows.Forms.Label();
bottomUpDown = new System.Windows.Forms.NumericUpDown();
leftLabel = new System.Windows.Forms.Label();
topUpDown = new System.Windows.Forms.NumericUpDown();
rightUpDown = new System.Windows.Forms.NumericUpDown();
tableLayoutPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)leftUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)bottomUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)topUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)rightUpDown).BeginInit();
SuspendLayout();
tableLayoutPanel.ColumnCount = 2;
tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
tableLayoutPanel.Controls.Add(titleLabel, 0, 0);
tableLayoutPanel.Controls.Add(bottomLabel, 1, 4);
tableLayoutPanel.Controls.Add(leftUpDown, 0, 1);
tableLayoutPanel.Controls.Add(rightLabel, 1, 3);
tableLayoutPanel.Controls.Add(topLabel, 1, 2);
tableLayoutPanel.Controls.Add(bottomUpDown, 0, 4);
tableLayoutPanel.Controls.Add(leftLabel, 1, 1);
tableLayoutPanel.Controls.Add(topUpDown, 0, 2);
tableLayoutPanel.Controls.Add(rightUpDown, 0, 3);
tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
tableLayoutPanel.Name = StringDecryptor.DecryptString(-461679485);
tableLayoutPanel.RowCount = 6;
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.
                SizeType.Absolute, 24f));
tableLayoutPanel.Size = new System.Drawing.Size(194, 199);
tableLayoutPanel.TabIndex = 112;
titleLabel.AutoSize = true;
tableLayoutPanel.SetColumnSpan(titleLabel, 2);
titleLabel.Location = new System.Drawing.Point(0, 0);
titleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
titleLabel.Name = StringDecryptor.DecryptString(-461679723);
titleLabel.Size = new System.Drawing.Size(84, 25);
titleLabel.TabIndex = 110;
titleLabel.Text = StringDecryptor.DecryptString(-461679620);
bottomLabel.AutoSize = true;
bottomLabel.Dock = System.Windows.Forms.DockStyle.Fill;
bottomLabel.Location = new System.Drawing.Point(85, 150);
bottomLabel.Margin = new System.Windows.Forms.Padding(0);
bottomLabel.Name = StringDecryptor.DecryptString(-461680072);
bottomLabel.Size = new System.Drawing.Size(109, 41);
bottomLabel.TabIndex = 109;
bottomLabel.Text = StringDecryptor.DecryptString(-461680113);
bottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
leftUpDown.AutoSize = true;
leftUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
leftUpDown.Location = new System.Drawing.Point(6, 33);
leftUpDown.Margin = new System.Windows.Forms.Padding(6);
leftUpDown.Name = StringDecryptor.DecryptString(-461680081);
leftUpDown.Size = new System.Drawing.Size(73, 29);
leftUpDown.TabIndex = 102;
leftUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
leftUpDown.ValueChanged += new System.EventHandler(LeftUpDown_ValueChanged);
rightLabel.AutoSize = true;
rightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
rightLabel.Location = new System.Drawing.Point(85, 109);
rightLabel.Margin = new System.Windows.Forms.Padding(0);
rightLabel.Name = StringDecryptor.DecryptString(-461680034);
rightLabel.Size = new System.Drawing.Size(109, 41);
rightLabel.TabIndex = 105;
rightLabel.Text = StringDecryptor.DecryptString(-461680109);
rightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
topLabel.AutoSize = true;
topLabel.Dock = System.Windows.Forms.DockStyle.Fill;
topLabel.Location = new System.Drawing.Point(85, 68);
topLabel.Margin = new System.Windows.Forms.Padding(0);
topLabel.Name = StringDecryptor.DecryptString(-461680052);
topLabel.Size = new System.Drawing.Size(109, 41);
topLabel.TabIndex = 107;
topLabel.Text = StringDecryptor.DecryptString(-461679643);
topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
bottomUpDown.AutoSize = true;
bottomUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
bottomUpDown.Location = new System.Drawing.Point(6, 156);
bottomUpDown.Margin = new System.Windows.Forms.Padding(6);
bottomUpDown.Name = StringDecryptor.DecryptString(-461680004);
bottomUpDown.Size = new System.Drawing.Size(73, 29);
bottomUpDown.TabIndex = 108;
bottomUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
bottomUpDown.ValueChanged += new System.EventHandler(BottomUpDown_ValueChanged);
leftLabel.AutoSize = true;
leftLabel.Dock = System.Windows.Forms.DockStyle.Fill;
leftLabel.Location = new System.Drawing.Point(85, 27);
leftLabel.Margin = new System.Windows.Forms.Padding(0);
leftLabel.Name = StringDecryptor.DecryptString(-461680019);
leftLabel.Size = new System.Drawing.Size(109, 41);
leftLabel.TabIndex = 103;
leftLabel.Text = StringDecryptor.DecryptString(-461679634);
leftLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
topUpDown.AutoSize = true;
topUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
topUpDown.Location = new System.Drawing.Point(6, 74);
topUpDown.Margin = new System.Windows.Forms.Padding(6);
topUpDown.Name = StringDecryptor.DecryptString(-461679982);
topUpDown.Size = new System.Drawing.Size(73, 29);
topUpDown.TabIndex = 106;
topUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
topUpDown.ValueChanged += new System.EventHandler(TopUpDown_ValueChanged);
rightUpDown.AutoSize = true;
rightUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
rightUpDown.Location = new System.Drawing.Point(6, 115);
rightUpDown.Margin = new System.Windows.Forms.Padding(6);
rightUpDown.Name = StringDecryptor.DecryptString(-461679988);
rightUpDown.Size = new System.Drawing.Size(73, 29);
rightUpDown.TabIndex = 104;
rightUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
rightUpDown.ValueChanged += new System.EventHandler(RightUpDown_ValueChanged);
AutoScaleDimensions = new System.Drawing.SizeF(11f, 24f);
AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
Controls.Add(tableLayoutPanel);
Name = StringDecryptor.DecryptString(-461679940);
Size = new System.Drawing.Size(194, 199);
tableLayoutPanel.ResumeLayout(false);
tableLayoutPanel.PerformLayout();
((System.ComponentModel.ISupportInitialize)leftUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)bottomUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)topUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)rightUpDown).EndInit();
ResumeLayout(false);
}
}
}
