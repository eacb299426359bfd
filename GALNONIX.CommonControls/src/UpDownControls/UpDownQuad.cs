/*
 * Holds four separate whole numbers in an IntValues set, each edited by its own NumericUpDown box
 * with a caption, laid out in a two-column table. Assigning Value stores the set and writes each
 * member to its box. A user change to one box runs that box's private handler, which reads the
 * stored set, replaces one member and assigns it back through Value. Range, step, caption and
 * change event are configured per box through separate properties. Names ending in One map to the
 * first box, Two to the second, and so on.
 */
namespace GALNONIX.CommonControls.UpDownControls {
/// <summary>
/// Four independent whole-number boxes. Unlike UpDownPadding, each box has its own caption, range
/// and step, and raises its own change event.
/// </summary>
public class UpDownQuad : System.Windows.Forms.UserControl {
/// <summary>
/// Holds the last set of values pushed through Value. The box handlers read it, change one member
/// and assign it back. Value must therefore return something whose members can be set.
/// </summary>
private IntValues values;
/// <summary>
/// Each caption field starts from the same DecryptString argument passed for the matching label's
/// Text in InitializeComponent, so field and label agree until a setter runs.
/// </summary>
private string textTitle = StringDecryptor.DecryptString(-461678132);
private string textOne = StringDecryptor.DecryptString(-461679769);
private string textTwo = StringDecryptor.DecryptString(-461679716);
private string textThree = StringDecryptor.DecryptString(-461679968);
private string textFour = StringDecryptor.DecryptString(-461679911);
/// <summary>
/// The per-box limits of 0..100 and steps of 1 match NumericUpDown's defaults, so these fields
/// describe the boxes' initial state without being pushed to them.
/// </summary>
private int maximumOne = 100;
private int maximumTwo = 100;
private int maximumThree = 100;
private int maximumFour = 100;
private int minimumOne;
private int minimumTwo;
private int minimumThree;
private int minimumFour;
private int incrementOne = 1;
private int incrementTwo = 1;
private int incrementThree = 1;
private int incrementFour = 1;
private System.ComponentModel.IContainer components;
private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
private System.Windows.Forms.Label titleLabel;
private System.Windows.Forms.NumericUpDown oneUpDown;
private System.Windows.Forms.Label threeLabel;
private System.Windows.Forms.Label twoLabel;
private System.Windows.Forms.Label oneLabel;
private System.Windows.Forms.NumericUpDown twoUpDown;
private System.Windows.Forms.NumericUpDown threeUpDown;
private System.Windows.Forms.NumericUpDown fourUpDown;
private System.Windows.Forms.Label fourLabel;
public UpDownQuad() {
InitializeComponent();
}
/// <summary>
/// The field is stored before the boxes are written, so handlers raised by the writes already see
/// every new member.
/// </summary>
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
        DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("_Properties")]
public IntValues Value {
get {
// The handlers below read this, change one member and assign it back. A member set on the returned
// object without reassigning Value never reaches the boxes.
return values;
}
set {
values = value;
// Each member must lie within that box's own Minimum..Maximum, 0..100 unless changed. Otherwise
// NumericUpDown.Value throws ArgumentOutOfRangeException, and the boxes after the failing one keep
// their old values while the field already holds the new set.
oneUpDown.Value = value.One;
twoUpDown.Value = value.Two;
threeUpDown.Value = value.Three;
fourUpDown.Value = value.Four;
}
}
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("_Properties")]
public string TextTitle {
get {
return textTitle;
}
set {
textTitle = value;
titleLabel.Text = value;
}
}
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
[System.ComponentModel.Category("_Properties")]
public string TextOne {
get {
return textOne;
}
set {
textOne = value;
oneLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextTwo {
get {
return textTwo;
}
set {
textTwo = value;
twoLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextThree {
get {
return textThree;
}
set {
textThree = value;
threeLabel.Text = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public string TextFour {
get {
return textFour;
}
set {
textFour = value;
fourLabel.Text = value;
}
}
/// <summary>
/// Applies to the first box only. If the new maximum is below the box's current value,
/// NumericUpDown lowers the value to it, and the box's change handler then updates the stored set.
/// </summary>
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MaximumOne {
get {
return maximumOne;
}
set {
maximumOne = value;
oneUpDown.Maximum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MaximumTwo {
get {
return maximumTwo;
}
set {
maximumTwo = value;
twoUpDown.Maximum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MaximumThree {
get {
return maximumThree;
}
set {
maximumThree = value;
threeUpDown.Maximum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MaximumFour {
get {
return maximumFour;
}
set {
maximumFour = value;
fourUpDown.Maximum = value;
}
}
/// <summary>
/// If the new minimum is above the box's current value, NumericUpDown raises the value to match.
/// </summary>
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MinimumOne {
get {
return minimumOne;
}
set {
minimumOne = value;
oneUpDown.Minimum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MinimumTwo {
get {
return minimumTwo;
}
set {
minimumTwo = value;
twoUpDown.Minimum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MinimumThree {
get {
return minimumThree;
}
set {
minimumThree = value;
threeUpDown.Minimum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int MinimumFour {
get {
return minimumFour;
}
set {
minimumFour = value;
fourUpDown.Minimum = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int IncrementOne {
get {
return incrementOne;
}
set {
// A step of zero or less is ignored, so the previous step stays in effect.
if (value <= 0) {
return;
}
incrementOne = value;
oneUpDown.Increment = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
                 DesignerSerializationVisibility.Visible)]
public int IncrementTwo {
get {
return incrementTwo;
}
set {
// Same rule as IncrementOne: zero or a negative step leaves the second box's step unchanged.
if (value <= 0) {
return;
}
incrementTwo = value;
twoUpDown.Increment = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
                 DesignerSerializationVisibility.Visible)]
public int IncrementThree {
get {
return incrementThree;
}
set {
// Same guard for the third box.
if (value <= 0) {
return;
}
incrementThree = value;
threeUpDown.Increment = value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Visible)]
public int IncrementFour {
get {
return incrementFour;
}
set {
// Same guard for the fourth box.
if (value <= 0) {
return;
}
incrementFour = value;
fourUpDown.Increment = value;
}
}
/// <summary>
/// Raised only for the first box, with that box as sender. Each of the four events follows its own
/// box, so assigning Value can raise up to four different events.
/// </summary>
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Content)]
public event System.EventHandler ValueOneChanged {
add {
// Subscribers are added straight to the box's event, after OneUpDown_ValueChanged was attached in
// InitializeComponent. So they run after that handler, and by then Value.One already holds the
// box's value.
oneUpDown.ValueChanged += value;
}
remove {
oneUpDown.ValueChanged -= value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Content)]
public event System.EventHandler ValueTwoChanged {
add {
// Works like ValueOneChanged, but for the second box. A handler added to two of these events runs
// once for each of those boxes that changes.
twoUpDown.ValueChanged += value;
}
remove {
twoUpDown.ValueChanged -= value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Content)]
public event System.EventHandler ValueThreeChanged {
add {
threeUpDown.ValueChanged += value;
}
remove {
threeUpDown.ValueChanged -= value;
}
}
[System.ComponentModel.Category("_Properties")]
[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.
DesignerSerializationVisibility.Content)]
public event System.EventHandler ValueFourChanged {
add {
fourUpDown.ValueChanged += value;
}
remove {
fourUpDown.ValueChanged -= value;
}
}
/// <summary>
/// Replaces one member and writes the whole set back. The second round of box writes raises no
/// further events because the values already match. The cast truncates toward zero.
/// </summary>
private void OneUpDown_ValueChanged(object sender, System.EventArgs e) {
// When Value's setter writes this box, values already holds the new member, so this check matches
// and the handler stops. Example: a user steps oneUpDown from 3 to 4. Value.One is still 3, so One
// becomes 4 and Value writes the set back into the boxes. The first box already holds 4 and the
// others keep their values, so no further event follows.
if ((int)oneUpDown.Value == Value.One) return;
IntValues s = Value;
s.One = (int)oneUpDown.Value;
Value = s;
}
private void TwoUpDown_ValueChanged(object sender, System.EventArgs e) {
// Same as the first box: the guard skips writes that came from Value's setter, and a real change
// replaces Two and reassigns the set.
if ((int)twoUpDown.Value == Value.Two) return;
IntValues s = Value;
s.Two = (int)twoUpDown.Value;
Value = s;
}
private void ThreeUpDown_ValueChanged(object sender, System.EventArgs e) {
// Same pattern for the third member.
if ((int)threeUpDown.Value == Value.Three) return;
IntValues s = Value;
s.Three = (int)threeUpDown.Value;
Value = s;
}
private void FourUpDown_ValueChanged(object sender, System.EventArgs e) {
// Same pattern for the fourth member; the guard relies on values being stored before the boxes are
// written.
if ((int)fourUpDown.Value == Value.Four) return;
IntValues s = Value;
s.Four = (int)fourUpDown.Value;
Value = s;
}
/// <summary>
/// The child controls live in Controls and are disposed by base.Dispose. components only holds
/// non-visual parts and may be null.
/// </summary>
protected override void Dispose(bool disposing) {
if (disposing && components != null) {
components.Dispose();
}
base.Dispose(disposing);
}
/// <summary>
/// Lays out a two-column, six-row table. The title spans row 0. Boxes one to four sit in column 0
/// of rows 1 to 4, with their captions beside them in column 1, and row 5 is a fixed 20-pixel
/// strip. The boxes' TabIndex values are one 102, three 104, two 106 and four 115, so Tab goes one,
/// three, two, four. Each box's private ValueChanged handler is attached here, ahead of any handler
/// added through the public events.
/// </summary>
private void InitializeComponent() {
tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
titleLabel = new System.Windows.Forms.Label();
oneUpDown = new System.Windows.Forms.NumericUpDown();
threeLabel = new System.Windows.Forms.Label();
twoLabel = new System.Windows.Forms.Label();
oneLabel = new System.Windows.Forms.Label();
twoUpDown = new System.Windows.Forms.NumericUpDown();
threeUpDown = new System.Windows.Forms.NumericUpDown();
fourUpDown = new System.Windows.Forms.NumericUpDown();
fourLabel = new System.Windows.Forms.Label();
tableLayoutPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)oneUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)twoUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)threeUpDown).BeginInit();
((System.ComponentModel.ISupportInitialize)fourUpDown).BeginInit();
SuspendLayout();
tableLayoutPanel.ColumnCount = 2;
tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
tableLayoutPanel.Controls.Add(fourUpDown, 0, 4);
tableLayoutPanel.Controls.Add(titleLabel, 0, 0);
tableLayoutPanel.Controls.Add(oneUpDown, 0, 1);
tableLayoutPanel.Controls.Add(threeLabel, 1, 3);
tableLayoutPanel.Controls.Add(twoLabel, 1, 2);
tableLayoutPanel.Controls.Add(oneLabel, 1, 1);
tableLayoutPanel.Controls.Add(twoUpDown, 0, 2);
tableLayoutPanel.Controls.Add(threeUpDown, 0, 3);
tableLayoutPanel.Controls.Add(fourLabel, 1, 4);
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
                SizeType.Absolute, 20f));
tableLayoutPanel.Size = new System.Drawing.Size(170, 196);
tableLayoutPanel.TabIndex = 113;
titleLabel.AutoSize = true;
tableLayoutPanel.SetColumnSpan(titleLabel, 2);
titleLabel.Location = new System.Drawing.Point(0, 0);
titleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
titleLabel.Name = StringDecryptor.DecryptString(-461679723);
titleLabel.Size = new System.Drawing.Size(49, 25);
titleLabel.TabIndex = 110;
titleLabel.Text = StringDecryptor.DecryptString(-461678132);
oneUpDown.AutoSize = true;
oneUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
oneUpDown.Location = new System.Drawing.Point(6, 33);
oneUpDown.Margin = new System.Windows.Forms.Padding(6);
oneUpDown.Name = StringDecryptor.DecryptString(-461679685);
oneUpDown.Size = new System.Drawing.Size(73, 29);
oneUpDown.TabIndex = 102;
oneUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
oneUpDown.ValueChanged += new System.EventHandler(OneUpDown_ValueChanged);
threeLabel.AutoSize = true;
threeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
threeLabel.Location = new System.Drawing.Point(85, 109);
threeLabel.Margin = new System.Windows.Forms.Padding(0);
threeLabel.Name = StringDecryptor.DecryptString(-461679914);
threeLabel.Size = new System.Drawing.Size(85, 41);
threeLabel.TabIndex = 105;
threeLabel.Text = StringDecryptor.DecryptString(-461679968);
threeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
twoLabel.AutoSize = true;
twoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
twoLabel.Location = new System.Drawing.Point(85, 68);
twoLabel.Margin = new System.Windows.Forms.Padding(0);
twoLabel.Name = StringDecryptor.DecryptString(-461679689);
twoLabel.Size = new System.Drawing.Size(85, 41);
twoLabel.TabIndex = 107;
twoLabel.Text = StringDecryptor.DecryptString(-461679716);
twoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
oneLabel.AutoSize = true;
oneLabel.Dock = System.Windows.Forms.DockStyle.Fill;
oneLabel.Location = new System.Drawing.Point(85, 27);
oneLabel.Margin = new System.Windows.Forms.Padding(0);
oneLabel.Name = StringDecryptor.DecryptString(-461679711);
oneLabel.Size = new System.Drawing.Size(85, 41);
oneLabel.TabIndex = 103;
oneLabel.Text = StringDecryptor.DecryptString(-461679769);
oneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
twoUpDown.AutoSize = true;
twoUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
twoUpDown.Location = new System.Drawing.Point(6, 74);
twoUpDown.Margin = new System.Windows.Forms.Padding(6);
twoUpDown.Name = StringDecryptor.DecryptString(-461679661);
twoUpDown.Size = new System.Drawing.Size(73, 29);
twoUpDown.TabIndex = 106;
twoUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
twoUpDown.ValueChanged += new System.EventHandler(TwoUpDown_ValueChanged);
threeUpDown.AutoSize = true;
threeUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
threeUpDown.Location = new System.Drawing.Point(6, 115);
threeUpDown.Margin = new System.Windows.Forms.Padding(6);
threeUpDown.Name = StringDecryptor.DecryptString(-461679936);
threeUpDown.Size = new System.Drawing.Size(73, 29);
threeUpDown.TabIndex = 104;
threeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
threeUpDown.ValueChanged += new System.EventHandler(ThreeUpDown_ValueChanged);
fourUpDown.AutoSize = true;
fourUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
fourUpDown.Location = new System.Drawing.Point(6, 156);
fourUpDown.Margin = new System.Windows.Forms.Padding(6);
fourUpDown.Name = StringDecryptor.DecryptString(-461679876);
fourUpDown.Size = new System.Drawing.Size(73, 29);
fourUpDown.TabIndex = 115;
fourUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
fourUpDown.ValueChanged += new System.EventHandler(FourUpDown_ValueChanged);
fourLabel.AutoSize = true;
fourLabel.Dock = System.Windows.Forms.DockStyle.Fill;
fourLabel.Location = new System.Drawing.Point(85, 150);
fourLabel.Margin = new System.Windows.Forms.Padding(0);
fourLabel.Name = StringDecryptor.DecryptString(-461679896);
fourLabel.Size = new System.Drawing.Size(85, 41);
fourLabel.TabIndex = 116;
fourLabel.Text = StringDecryptor.DecryptString(-461679911);
fourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
AutoScaleDimensions = new System.Drawing.SizeF(11f, 24f);
AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
Controls.Add(tableLayoutPanel);
Name = StringDecryptor.DecryptString(-461681382);
Size = new System.Drawing.Size(170, 196);
tableLayoutPanel.ResumeLayout(false);
tableLayoutPanel.PerformLayout();
((System.ComponentModel.ISupportInitialize)oneUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)twoUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)threeUpDown).EndInit();
((System.ComponentModel.ISupportInitialize)fourUpDown).EndInit();
ResumeLayout(false);
}
}
}
