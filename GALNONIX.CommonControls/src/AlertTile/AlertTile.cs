/*
 * Draws a fixed-size alert tile: a background, single-line text items, a segmented level graph, a
 * border frame and up to five shaped flags. The constructor subscribes to the change events of
 * each property object; most handlers either only invalidate an item's stored rectangle, for color
 * or visibility changes, or rerun its _Initialize method, which measures text or sizes the graph
 * and stores rectangles or a flag path. Control_Paint draws only from those stored values, back to
 * front. Flags placed beside the callsign or country read the text rectangles, so text layout must
 * come first. Flashing saves all colors into ColorState, swaps foreground and background on each
 * FlashTimer tick, and restores them when stopped.
 */
using System;
using static System.Convert;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using GALNONIX.Core;
using GALNONIX.Common;

namespace GALNONIX.CommonControls.AlertTile
{
	public partial class AlertTile : UserControl
	{
		#region Class Constructor
		/// <summary>
		/// Builds the control and connects it to its property objects. The subscriptions are made
		/// only here, on the objects created by the field initializers, so a property object later
		/// replaced through its setter is not connected to these handlers.
		/// </summary>
		public AlertTile()
		{
            // Must run first because it creates MasterToolTip, FlashTimer and the component
            // container used by the tooltip and flash handlers, and it hooks the paint, mouse and
            // resize handlers to the control.
            InitializeComponent();

            // Each property object reports which of its values changed; the handler for that
            // object uses the change kind to choose between only repainting the current area and
            // recomputing the item's layout.
            Tile.TilePropChanged += Tile_OnTilePropChanged;
            TextCallsign.TextPropChanged += Call_OnTextPropChanged;
            TextCountry.TextPropChanged += Country_OnTextPropChanged;
            TextState.TextPropChanged += State_OnTextPropChanged;
            TextSignal.TextPropChanged += Signal_OnTextPropChanged;
            TextMode.TextPropChanged += Mode_OnTextPropChanged;
            TextB4.TextPropChanged += B4_OnTextPropChanged;
            TextStatus.StatusPropChanged += Status_OnStatusPropChanged;
            Level.LevelPropChanged += Level_OnLevelPropChanged;
            Data.DataPropChanged += Data_OnDataPropChanged;
            ToolTip.ToolTipPropChanged += ToolTip_OnToolTipPropChanged;
            Border.BorderPropsChanged += Border_OnBorderPropsChanged;
            FlagLotw.FlagPropsChanged += FlagLotw_OnFlagPropsChanged;
            FlagEqsl.FlagPropsChanged += FlagEqsl_OnFlagPropsChanged;
            FlagCq.FlagPropsChanged += FlagCq_OnFlagPropsChanged;
            FlagB4.FlagPropsChanged += FlagB4_OnFlagPropsChanged;
            FlagTxtMsg.FlagPropsChanged += FlagTxtMsg_OnFlagPropsChanged;
            Flash.FlashPropsChanged += Flash_OnFlashPropsChanged;

            // UserPaint with AllPaintingInWmPaint makes the control draw everything itself in the
            // paint message with no separate background erase, and DoubleBuffer draws into an
            // off-screen buffer first, so the background fill followed by text, graph, border and
            // flags does not flicker. ResizeRedraw invalidates the whole control on every size
            // change.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            
        }
		#endregion

		#region Declarations
		
		/// <summary>
		/// Holds the colors captured when flashing starts; Tile_Timer reads the callsign pair from
		/// it on every tick, and Flash_OnFlashPropsChanged writes every saved color back when
		/// flashing stops.
		/// </summary>
		private readonly ColorState ColorState = new ColorState();


		/// <summary>
		/// These delegates carry only the tile as sender, with no event data, so subscribers that
		/// need mouse details must read them from the control itself.
		/// </summary>
		public delegate void TileClick(Object sender);
		public delegate void TileDoubleClick(Object sender);
		public delegate void TileEnter(Object sender);
		public delegate void TileLeave(Object sender);

		/// <summary>
		/// Backing value for the AutoSize override; the setter changes only this field and the
		/// status line layout, not the base control's own sizing.
		/// </summary>
		private bool _AutoSize = false;
        /// <summary>
        /// Filled by Tile_Initialize with the requested width and height; the ContentMaxSize
        /// property does not read it and computes its size from the current client rectangle and
        /// border offsets instead.
        /// </summary>
        private Size _ContentMaxSize = new Size(0, 0);
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; Control_Paint checks it before drawing
        /// anything.
        /// </summary>
        private bool _Suspended = false;
        /// <summary>
        /// True between a flash start, which copied every color into ColorState, and the matching
        /// stop, which copies them back; it pairs each restore with exactly one earlier save.
        /// </summary>
        private bool _FlashColorsSaved = false;

		/// <summary>
		/// Each property object is created here, before the constructor body runs, so the
		/// constructor can subscribe to its change event and the getters never return null unless a
		/// setter assigns null.
		/// </summary>
		private BorderProps _Border = new BorderProps();
		private DataProps _Data = new DataProps();
		private FlagProps _FlagB4     = new FlagProps();
        private FlagProps _FlagCq     = new FlagProps();
        private FlagProps _FlagEqsl   = new FlagProps();
        private FlagProps _FlagLotw   = new FlagProps();
        private FlagProps _FlagTxtMsg = new FlagProps();
		private FlashProps _Flash = new FlashProps();
        /// <summary>
        /// Minus one means unassigned; ToString prints Index + 1, so an unassigned tile reports
        /// itself as number 0.
        /// </summary>
        private int _Index = -1;
		private LevelProps _Level = new LevelProps();
		/// <summary>
		/// Values held for the Margin and Padding properties; the layout code in this class uses
		/// each item's own Padding and the border offsets, never these two values.
		/// </summary>
		private Padding _Margin = new Padding();
		/// <summary>
		/// When true, painting takes the colors of the other text items, the level graph, the
		/// border and the flags from the callsign text colors, and the solid background from the
		/// callsign back color, instead of each item's own setting.
		/// </summary>
		private bool _MatchColors = true;
		private Padding _Padding = new Padding();
		private object _Tag = null;
		private TextProps _TextB4 = new TextProps();
        private TextProps _TextCallsign = new TextProps();
		private TextProps _TextCountry = new TextProps();
		private TextProps _TextMode = new TextProps();
		private TextProps _TextSignal = new TextProps();
		private TextProps _TextState = new TextProps();
		private StatusProps _TextStatus = new StatusProps();
        private TileProps _Tile = new TileProps();
		private ToolTipProps _ToolTip = new ToolTipProps();
		/// <summary>
		/// Phase of the flash cycle: Tile_Timer shows the saved colors when this is true and the
		/// swapped pair when false, then flips it, so on a new control the first tick shows the
		/// swapped colors.
		/// </summary>
		private bool flashShowsOriginal = false;

		#endregion

		#region Events
        /// <summary>
        /// Raised by the mouse and double-click handlers with the tile as sender; each is checked
        /// for subscribers before it is invoked.
        /// </summary>
        [Category("_Properties")] public event TileClick OnTileClick;
        [Category("_Properties")] public event TileDoubleClick OnTileDoubleClick;
        [Category("_Properties")] public event TileEnter OnTileEnter;
        [Category("_Properties")] public event TileLeave OnTileLeave;
        #endregion

        #region Definitions
        /// <summary>
        /// Turn <see cref="AutoSize">AutoSize</see> on or off for the control.<br></br>
        /// Changing the option recalculates the status line layout.
        /// </summary>
        /// <value>False by default.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("_Properties")] public override bool AutoSize {

            get { return _AutoSize; }

            set {


                // An unchanged value returns at once, so assigning the current setting does not
                // redo the status line measurement.
                if (_AutoSize == value) { return; }

                _AutoSize = value;

                // Only the status line is measured and placed again; the other items keep their
                // stored rectangles. Status_Initialize measures the current TextStatus.Text and
                // does not rebuild the string.
                Status_Initialize(string.Empty);

            }

        }

        /// <summary>
        /// Border frame properties associated with control frame.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public BorderProps Border {
            get { return _Border; }
            // The setter only replaces the stored object; the constructor's subscription stays on
            // the object present at construction, and the same holds for every other property
            // object setter in this class.
            set { _Border = value; }
        }

        /// <summary>
        /// Max boundary size for any and all contents available to the tile.
        /// </summary>
        public Size ContentMaxSize {
            get {

                // The offsets cover border margin, pen width and inner padding; with the border
                // disabled they are zero and the whole client area is available.
                Padding p = OffsetFromBorder();

                // For example a 149 by 43 client area with border margin 2, width 1 and padding 1
                // on every side gives offsets of 4 and a content size of 141 by 35. Large offsets
                // make a dimension negative; nothing clamps it.
                return new Size(
                    ClientRectangle.Width - p.Left - p.Right,
                    ClientRectangle.Height - p.Top - p.Bottom
                );

            }
        }

        /// <summary>
        /// <see cref="DataProps">Data properties</see> for control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public DataProps Data {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// <see cref="FlagProps">Flag properties</see> for B4 flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlagProps FlagB4         { 
            get { return _FlagB4; }
            set { _FlagB4 = value; }
        }

        /// <summary>
        /// <see cref="FlagProps">Flag properties</see> for CQ flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlagProps FlagCq         { 
            get { return _FlagCq; }
            set { _FlagCq = value; }
        }

        /// <summary>
        /// <see cref="FlagProps">Flag properties</see> for eqsl flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlagProps FlagEqsl       { 
            get { return _FlagEqsl; }
            set { _FlagEqsl = value; }
        }

        /// <summary>
        /// <see cref="FlagProps">Flag properties</see> for lotw flag.
        /// </summary>        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlagProps FlagLotw       { 
            get { return _FlagLotw; }
            set { _FlagLotw = value; }
        }

        /// <summary>
        /// <see cref="FlagProps">Flag properties</see> for message marker flag flag.
        /// </summary>            
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlagProps FlagTxtMsg     { 
            get { return _FlagTxtMsg; }
            set { _FlagTxtMsg = value; }
        }

        /// <summary>
        /// <see cref="FlashProps">Flash properties</see> for control to activate the flash.
        /// </summary>   
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public FlashProps Flash { 
            get { return _Flash; }
            set { _Flash = value; }
        }
        
        /// <summary>
        /// Assigned a unique value, for instance an Index value to help identify control within its parent container.
        /// <para>Since <see cref="Control.Name">Control.Name</see> property is not accessible when control is
        /// added dynamically.</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("_Properties")][Browsable(false)] public int Index     { 
            // Set by the owner to tell tiles apart inside a container; it is hidden from the
            // property grid and is not serialized by the designer.
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// <see cref="LevelProps">Level properties</see> for control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public LevelProps Level {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Alters the outside margin space around the control border edges.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public Padding Margin   { 
            get { return _Margin; }
            set { _Margin = value; }
        }

        /// <summary>
        /// Overrides color for any flags, borders, etc. and instead matches objects to use callsign foreground and background colors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("_Properties")] public bool MatchColors { 
            get { return _MatchColors; }

            set {

                // Only stores the value; nothing is invalidated here, so the new coloring shows up
                // the next time each area is painted.
                if (_MatchColors == value) { return; }
                _MatchColors = value;

            }
        }
        
        /// <summary>
        /// Alters the outside margin space around line content area.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public Padding Padding  { 
            get { return _Padding; }
            set { _Padding = value; }
        }

        /// <summary>
        /// Control tag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public new object Tag   { 
            // Declared with new, so this value is separate from the base Control.Tag; code holding
            // the tile as a plain Control reads the base value, not this one.
            get { return _Tag; }
            set { _Tag = value; }
            }

        /// <summary>
        /// Text props for B4 text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextB4         { 
            get { return _TextB4;  }
            set { _TextB4 = value; }
        }

        /// <summary>
        /// Text props for callsign text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextCallsign   { 
            get { return _TextCallsign; }
            set { _TextCallsign = value; }
        }
        /// <summary>
        /// Text props for country.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextCountry    { 
            get { return _TextCountry; }
            set { _TextCountry = value; }
            }
        /// <summary>
        /// Text props for mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextMode       { 
            get { return _TextMode; }
            set { _TextMode = value; }
            }

        /// <summary>
        /// Text props for signal.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextSignal     { 
            get { return _TextSignal; }
            set { _TextSignal = value; }
            }

        /// <summary>
        /// Text props for state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TextProps TextState      { 
            get { return _TextState; }
            set { _TextState = value; }
            }

        /// <summary>
        /// Text props for status line.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public StatusProps TextStatus   { 
            get { return _TextStatus; }
            set { _TextStatus = value; }
            }

        /// <summary>
        /// Line <see cref="TileProps">Tile</see> frame properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public TileProps Tile {
            get { return _Tile; }
            set { _Tile = value; }
        }

        /// <summary>
        /// Tooltip props for control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("_Properties")] public ToolTipProps ToolTip     { 
            get { return _ToolTip; }
            set { _ToolTip = value; }
            }

        /// <summary>
        /// Indicates beginning of control container update. 
        /// </summary>
        public void BeginUpdate() {

            // Besides pausing layout, the flag makes Control_Paint skip all drawing, so every
            // BeginUpdate needs a matching EndUpdate or the tile stays blank.
            SuspendLayout();
            _Suspended = true;

        }

        /// <summary>
        /// Clears the contents in the control replacing them with default values.
        /// </summary>
        public void Clear() {

            // Callsign and country are emptied and their colors returned to the system control
            // colors.
            Data.Callsign = string.Empty;
            TextCallsign.ForeColor = SystemColors.ControlText;
            TextCallsign.BackColor = SystemColors.Control;

            Data.Country = string.Empty;
            TextCountry.ForeColor = SystemColors.ControlText;
            TextCountry.BackColor = SystemColors.Control;

            // Only the LotW and eQSL flags are hidden and recolored; the CQ, B4 and text message
            // flags keep their visibility and colors.
            FlagLotw.Visible = false;
            FlagEqsl.Visible = false;

            FlagLotw.Color = SystemColors.ControlText;
            FlagEqsl.Color = SystemColors.ControlText;

            ToolTip.Text = string.Empty;
            ToolTip.Icon = ToolTipIcon.None;

            // Tag is set to an empty string rather than null, so a caller testing Tag for null
            // still sees a value after Clear.
            Tag = string.Empty;

            // stop flashing
            FlashTimer.Enabled = false;

            // The flash timer above is switched off directly, not through Flash.Enabled, so
            // Flash.Enabled, _FlashColorsSaved and ColorState keep their values and no saved
            // colors are written back. Refresh then repaints at once instead of waiting for the
            // next paint message.
            Refresh();

        }

        /// <summary>
        /// Resume control layout after container had it suspended.
        /// </summary>
        public void EndUpdate() {

            // ResumeLayout, then clearing the flag, then a full Invalidate, so every area skipped
            // while painting was suspended is drawn again from the layout as it stands now.
            ResumeLayout();
            _Suspended = false;
            Invalidate();

        }

        public Padding OffsetFromBorder() {

            // A disabled border contributes nothing on any side, even when margin, width or
            // padding are set.
            if (Border.Enabled == false) { return new Padding(0); }

            // Each side adds border margin, pen width and inner padding; margin 2, width 1 and
            // padding 3 on the left give a left offset of 6. Flag and level placement use these
            // offsets.
            Padding p = new Padding(
                Border.Margin.Left + Border.Width + Border.Padding.Left,
                Border.Margin.Top + Border.Width + Border.Padding.Top,
                Border.Margin.Right + Border.Width + Border.Padding.Right,
                Border.Margin.Bottom + Border.Width + Border.Padding.Bottom
            );

            return p;

        }

        ///<summary>
        /// Offsets from border margin edge and border width.
        ///</summary>
        public Padding OffsetFromBorderLessPadding() {

            // Starts at zero so a disabled border gives no offset.
            Padding p = new Padding(0);

            if (Border.Enabled == true) {

                // Same sum as OffsetFromBorder without the inner padding; margin 2 and width 1
                // give an offset of 3 on that side.
                p = new Padding(
                    Border.Margin.Left + Border.Width,
                    Border.Margin.Top + Border.Width,
                    Border.Margin.Right + Border.Width,
                    Border.Margin.Bottom + Border.Width
                );

            }

            return p;

        }

        /// <summary>
        /// Refresh the entire contents of the control.
        /// </summary>
        public void RefreshAll() {

            // Only invalidates; no text is measured and no rectangle recomputed. The private
            // RefreshAll overload that takes a string is the one that recomputes every layout.
            Invalidate();

        }

        /// <summary>
        /// Refresh B4 text properties.
        /// </summary>
        public void RefreshB4() {

            // TextChange.Text is neither a color nor a visibility change, so the handler takes its
            // full path: it invalidates the old B4 area and recomputes the B4 rectangles.
            B4_OnTextPropChanged(TextChange.Text);
        }
        /// <summary>
        /// Refresh B4 flag properties.
        /// </summary>
        public void RefreshFlagB4() {

            // FlagChange.Visible takes the handler's short path, which only invalidates the flag's
            // current rectangle; its position and shape are not recomputed. The other RefreshFlag
            // methods work the same way.
            FlagB4_OnFlagPropsChanged(FlagChange.Visible);

        }
        /// <summary>
        /// Refresh CQ flag properties.
        /// </summary>
        public void RefreshFlagCQ() {

            FlagCq_OnFlagPropsChanged(FlagChange.Visible);

        }
        /// <summary>
        /// Refresh Eqsl flag properties.
        /// </summary>
        public void RefreshFlagEqsl() {

            FlagEqsl_OnFlagPropsChanged(FlagChange.Visible);

        }
        /// <summary>
        /// Refresh Lotw flag properties.
        /// </summary>
        public void RefreshFlagLotw() {

            FlagLotw_OnFlagPropsChanged(FlagChange.Visible);

        }
        /// <summary>
        /// Refresh TxtMsg flag properties.
        /// </summary>
        public void RefreshFlagTxtMsg() {

            FlagTxtMsg_OnFlagPropsChanged(FlagChange.Visible);

        }

        /// <summary>
        /// Refresh Level properties.
        /// </summary>
        public void RefreshLevel() {

            // LevelChange.Value takes the full path, so the graph rectangle is resized for the
            // current Data.Level before it is repainted.
            Level_OnLevelPropChanged(LevelChange.Value);
        }

        /// <summary>
        /// Refresh CallsignText properties.
        /// </summary>
        public void RefreshTextCallsign() {

            // The callsign rectangles are recomputed first; RefreshContentPositions then moves
            // each flag placed at the callsign head or tail, which reads the new
            // TextCallsign.TextRectangle. In the reverse order those flags would be placed against
            // the old callsign size.
            Call_OnTextPropChanged(TextChange.Text);
            RefreshContentPositions();

        }

        /// <summary>
        /// Refresh Country text properties.
        /// </summary>
        public void RefreshTextCountry()
        {

            // Same order as for the callsign: country rectangles first, then the flags anchored to
            // the country head or tail.
            Country_OnTextPropChanged(TextChange.Text);
            RefreshContentPositionsCT();
        }

        /// <summary>
        /// Refresh Mode text properties.
        /// </summary>
        public void RefreshTextMode()
        {

            Mode_OnTextPropChanged(TextChange.Text);

        }

        /// <summary>
        /// Refresh Signal text properties.
        /// </summary>
        public void RefreshTextSignal()
        {

            Signal_OnTextPropChanged(TextChange.Text);

        }

        /// <summary>
        /// Refresh State text properties.
        /// </summary>
        public void RefreshTextState()
        {

            State_OnTextPropChanged(TextChange.Text);

        }

        /// <summary>
        /// Refresh status line properties.
        /// </summary>
        public void RefreshTextStatus()
        {

            // StatusChange.Text makes the handler rebuild the status string from Data with
            // StatusInit before measuring and placing it.
            Status_OnStatusPropChanged(StatusChange.Text);

        }

        /// <summary>
        /// Sets <see cref="Data.Level">Level</see> value based on the enabled options in the
        /// <see cref="DataProps.AlertProps">Alert.Props</see> container.
        /// </summary>
        public void SetAlertLevel()
        {

            // Counts how many of the eleven alert options are set, so the result ranges from 0 to
            // 11. For example Callsign and Dxcc set with all others clear give 2, which the Level
            // case of Data_OnDataPropChanged turns into a two-segment graph.
            int lvl = 0;

            if (Data.Alert.Callsign == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Continent == true)
            {
                lvl += 1;
            }

            if (Data.Alert.CqZone == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Dxcc == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Grid == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Keyword == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Marathon == true)
            {
                lvl += 1;
            }

            if (Data.Alert.OwnCall == true)
            {
                lvl += 1;
            }

            if (Data.Alert.Prefix == true)
            {
                lvl += 1;
            }

            if (Data.Alert.State == true)
            {
                lvl += 1;
            }

            if (Data.Alert.County == true)
            {
                lvl += 1;
            }

            // Assigned once after counting, so only the final total reaches Data.Level.
            Data.Level = lvl;
        }

        /// <summary>
        /// Refresh Tooltip data values.
        /// </summary>
        public void SetTooltipData()
        {

            // ToolTip_OnToolTipPropChanged reads both Title and Text when it copies them into
            // MasterToolTip, so the title is built first and both are current once the text is
            // assigned.
            ToolTipInitTitle();
            ToolTipInit();

        }

        /// <summary>
        /// Returns basic information about the control and its contents.
        /// </summary>
        public override string ToString()
        {

            // The integer addition runs before the string concatenation because the operators
            // group from the left, so the first tile reads "1: " followed by callsign, country and
            // the LotW and eQSL states as written by BooleanExtensions.YesNo.
            return Index + 1 + ": " +
                Data.Callsign + ", " +
                Data.Country + ", Lotw=" + BooleanExtensions.YesNo(Data.IsLotw) + ", Eqsl=" + BooleanExtensions.YesNo(Data.IsEqsl);

        }

        #endregion

        #region GDI+ Drawing Routines

        #region Border

        /// <summary>
        /// Draws a rectangle border frame in a dimension and color based on input arguments.
        /// </summary>
        /// <param name="color">Border color.</param>
        /// <param name="penWidth">Border width.</param>
        /// <param name="x">Original position on x-axis.</param>
        /// <param name="y">Original position on y-axis.</param>
        /// <param name="width">Horizontal size.</param>
        /// <param name="height">Vertical size.</param>
        /// <param name="e">Control rendering event object.</param>
        internal static void DrawBorder(Color color, int penWidth, int x, int y, int width, int height, PaintEventArgs e)
        {


            // Inset alignment keeps a wide pen inside the given rectangle instead of centering the
            // stroke on its edges, so a thicker border grows inward. The pen is disposed right
            // after drawing.
            Pen pen = new Pen(color, penWidth)
            {
                Alignment = PenAlignment.Inset
            };

            e.Graphics.DrawRectangle(pen, x, y, width, height);
            pen.Dispose();

        }



        /// <summary>
        /// Draws one or more segments to graph a level attribute based
        /// on the input arguments.
        /// </summary>
        /// <param name="level">Current level.</param>
        /// <param name="focusColor">Segment color.</param>
        /// <param name="baseColor">Grid background color.</param>
        /// <param name="grid">Containing rectangle for level graph.</param>
        /// <param name="gridPadding">Padding between furtherest edge of graph 
        /// and grid.</param>
        /// <param name="graphPosition">Position of graph within grid.</param>
        /// <param name="graphOrientation">Orientation of graph.</param>
        /// <param name="graphStyle">Style of graph.</param>
        /// <param name="segWidth">Width for segment.</param>
        /// <param name="segHeight">Height of segment.</param>
        /// <param name="segGap">Spacing between each segment.</param>
        /// <param name="fill">When True, entire background of grid will be filled 
        /// with <paramref name="baseColor"/>.</param>
        /// <param name="e">Control rendering event object.</param>
        internal static void DrawLevelSegments(int level, Color focusColor, Color baseColor, Rectangle grid, Padding gridPadding, ContentPosition graphPosition, LevelOrientation graphOrientation, LevelStyle graphStyle, int segWidth, int segHeight, int segGap, bool fill, PaintEventArgs e)
        {

            // A level of zero or less draws nothing, not even the background fill.
            if (level <= 0) { return; }

            // Callers pass fill as the inverse of Tile.GradientBackground, so over a gradient the
            // grid stays unfilled and the gradient shows between the segments.
            if (fill == true)
            {
                SolidBrush backBrush = new SolidBrush(baseColor);
                e.Graphics.FillRectangle(backBrush, grid);
                backBrush.Dispose();
            }

            // This setting stays on the shared Graphics for the rest of the paint pass, so the
            // border and flags drawn after the graph use it too.
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            
            int SegHeight = 0;
            int SegWidth = 0;
            // One brush serves every segment and is disposed at the end of the method.
            SolidBrush cBrush = new SolidBrush(focusColor);
            // Size as in Width, Height for each segment

            Point zero = grid.Location;

            // starting x and y position for first segment
            int SegPosX = zero.X + gridPadding.Left;
            // Every layout starts at the grid's top-left corner inside its padding; the bottom and
            // right variants below move the start to the opposite edge.
            int SegPosY = zero.Y + gridPadding.Top;

            #region Initial Setup
            // Set segment defaults for dimensions
            if (graphStyle == LevelStyle.Ramp)
            {
                // In ramp style neighbouring segments differ in size by one pixel, giving a slope;
                // segWidth sets the thickness of each step and segHeight is not used.
                if (graphOrientation == LevelOrientation.Horizontal)
                {

                    SegWidth = segWidth;

                    // Only the four corner positions are handled in ramp style; any other
                    // ContentPosition matches no case and no segment is drawn.
                    switch (graphPosition)
                    {
                        case ContentPosition.TopLeft:

                            // Heights shrink from 2 + level with tops aligned. For level 3,
                            // segWidth 4 and segGap 1 the segments are 5, 4 and 3 pixels tall at x
                            // offsets 0, 5 and 10.
                            SegHeight = 2 + level;
                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosX = SegPosX + SegWidth + segGap;
                                SegHeight--;

                            }

                            break;

                        case ContentPosition.TopRight:

                            // Heights grow from 2 with tops aligned, so level 3 gives 2, 3 and 4
                            // pixels; the x position still starts at the grid's left padding.
                            SegHeight = 2;
                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosX = SegPosX + SegWidth + segGap;
                                SegHeight++;
                            }

                            break;

                        case ContentPosition.BottomLeft:
                            SegHeight = 2 + level;
                            // The first, tallest segment sits on the bottom padding; as height
                            // drops by one, y rises by one, so all bottoms line up. For grid top
                            // 0, height 20, bottom padding 2 and level 3: heights 5, 4, 3 at y 13,
                            // 14, 15.
                            SegPosY = grid.Location.Y + grid.Size.Height - gridPadding.Bottom - SegHeight;
                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosX = SegPosX + SegWidth + segGap;
                                SegHeight--;
                                SegPosY++;

                            }

                            break;

                        case ContentPosition.BottomRight:
                            SegHeight = 2;
                            // The first segment is 2 tall at the bottom; each step adds one to the
                            // height and moves y up by one, so bottoms stay aligned while tops
                            // climb.
                            SegPosY = grid.Location.Y + grid.Size.Height - gridPadding.Bottom - SegHeight;

                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosX = SegPosX + SegWidth + segGap;
                                SegHeight++;
                                SegPosY--;

                            }

                            break;
                    }
                    // Level orientation horizontal

                }
                else if (graphOrientation == LevelOrientation.Vertical)
                {

                    // Vertical ramps stack rows downward; segWidth becomes each row's height and
                    // the row width varies.
                    SegHeight = segWidth;

                    switch (graphPosition)
                    {
                        case ContentPosition.TopLeft:

                            // Row widths shrink from 1 + level, left-aligned; level 3 gives rows
                            // 4, 3 and 2 pixels wide.
                            SegWidth = 1 + level;
                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosY = SegPosY + SegHeight + segGap;
                                SegWidth = SegWidth - 1;

                            }

                            break;

                        case ContentPosition.TopRight:
                            

                            SegWidth = 1 + level;
                            // Right-aligned version: the widest row ends at the right padding, and
                            // x moves right by one as the width drops by one, keeping the right
                            // edge fixed. For grid x 0, width 30, right padding 2 and level 3 the
                            // first row spans x 24 to 28.
                            SegPosX = grid.Location.X + grid.Size.Width - gridPadding.Right - SegWidth;
                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosY = SegPosY + SegHeight + segGap;
                                SegWidth = SegWidth - 1;
                                SegPosX = SegPosX + 1;

                            }

                            break;

                        case ContentPosition.BottomLeft:

                            // Row widths grow from 2 going down, left-aligned; level 3 gives 2, 3
                            // and 4 pixels.
                            SegWidth = 2;

                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosY = SegPosY + SegHeight + segGap;
                                SegWidth = SegWidth + 1;

                            }

                            break;

                        case ContentPosition.BottomRight:
                            
                            SegWidth = 2;
                            // Rows start 2 wide against the right padding and grow by one while x
                            // moves left by one, so the right edges stay fixed.
                            SegPosX = grid.Location.X + grid.Size.Width - gridPadding.Right - SegWidth;

                            for (int i = 0; i < level; i++)
                            {

                                e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                                SegPosY = SegPosY + SegHeight + segGap;
                                SegWidth = SegWidth + 1;
                                SegPosX = SegPosX - 1;

                            }

                            break;
                    }
                    // Level orientation vertical
                }


                // Level style ramp
            }
            else if (graphStyle == LevelStyle.Segment)
            {
                if (graphOrientation == LevelOrientation.Horizontal)
                {

                    // Segment style draws equal blocks of segWidth by segHeight, each starting
                    // segWidth + segGap to the right of the previous; level 4 with width 3 and gap
                    // 2 places blocks at offsets 0, 5, 10 and 15.
                    SegWidth = segWidth;
                    SegHeight = segHeight;

                    for (int i = 0; i < level; i++)
                    {

                        e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                        SegPosX += SegWidth + segGap;

                    }
                    // Level orientation horizontal
                }
                else if (graphOrientation == LevelOrientation.Vertical)
                {

                    // The two sizes are swapped so the same settings give the horizontal blocks
                    // turned on their side, stacked downward with segGap between them.
                    SegWidth = segHeight;
                    SegHeight = segWidth;
                    for (int i = 0; i < level; i++)
                    {

                        e.Graphics.FillRectangle(cBrush, SegPosX, SegPosY, SegWidth, SegHeight);
                        SegPosY += SegHeight + segGap;

                    }
                    // Level orientation vertical
                }
                // Level style segment

            }
            #endregion

            cBrush.Dispose();

        }
        #endregion

        #region Text
        /// <summary>
        /// Draws a single line of text using text and colors based on input arguments
        /// within a specified space.
        /// </summary>
        /// <param name="text">Text to display.</param>
        /// <param name="textFont">Text font.</param>
        /// <param name="textColor">Foreground text color.</param>
        /// <param name="backColor">Provides color to fill space equal to text background rect value.</param>
        /// <param name="textMarginRect">Inner text rectangle.</param>
        /// <param name="textPadding">Defines space between text rectangle and inner background rectangle.</param>
        /// <param name="e">Control rendering event object.</param>
        internal static void DrawTextBlock(string text, Font textFont, Color textColor, Color backColor, Rectangle textMarginRect, Padding textPadding, PaintEventArgs e)
        {


            // The drawing rectangle is the margin rectangle shrunk by the padding on each side;
            // (10, 5, 100, 20) with padding 2 all round gives (12, 7, 96, 16). Only this inner
            // rectangle is filled with backColor.
            Rectangle rect = new Rectangle(
                new Point(textMarginRect.Location.X + textPadding.Left, textMarginRect.Location.Y + textPadding.Top),
                new Size(textMarginRect.Size.Width - textPadding.Left - textPadding.Right,
                textMarginRect.Height - textPadding.Top - textPadding.Bottom)
            );

            SolidBrush sb = new SolidBrush(textColor);

            // Antialiased GDI+ text; the setting remains on the Graphics for everything drawn
            // later in the same paint pass.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // GenericTypographic drops the extra space the default format adds around text; NoWrap
            // and LineLimit keep one line, EllipsisCharacter trims long text with an ellipsis,
            // NoClip lets glyph parts reach past the rectangle, and HotkeyPrefix None shows
            // ampersands as written.
            StringFormat drawFormat = new StringFormat(StringFormat.GenericTypographic)
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Near,
                FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip,
                HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None
            };

            SolidBrush backBrush = new SolidBrush(backColor);

            // The background is filled before the text so the text lies on top of it.
            e.Graphics.FillRectangle(backBrush, rect);
            backBrush.Dispose();

            e.Graphics.DrawString(text, textFont, sb, rect, drawFormat);

            drawFormat.Dispose();

            sb.Dispose();

        }
        
        /// <summary>
        /// Draws a single line of text using input arguments
        /// within a specified space.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="text">Text to display.</param>
        /// <param name="textFont">Text font.</param>
        /// <param name="textColor">Foreground text color.</param>
        /// <param name="backColor">Text background color.</param>
        /// <param name="textRect">Inner text rectangle.</param>
        /// <param name="backRect">Outer background rectangle.</param>
        /// <param name="fill">When True, the background rectangle will be filled with
        /// <paramref name="backColor"/>.</param>
        /// <param name="flags">Rendering flags.</param>
        internal static void DrawTextLine(Graphics g, string text, Font textFont, Color textColor, Color backColor, Rectangle textRect, Rectangle backRect, bool fill, TextFormatFlags flags)
        {
            // The background rectangle is filled only when fill is set; callers pass false while a
            // gradient background is shown so the gradient stays visible behind the text.
            if (fill == true)
            {
                SolidBrush backBrush = new SolidBrush(backColor);

                g.FillRectangle(backBrush, backRect);
                backBrush.Dispose();
            }
            // Drawn with TextRenderer, the same engine and flags the _Initialize methods use with
            // TextRenderer.MeasureText, so the measured rectangle matches the drawn text.
            TextRenderer.DrawText(g, text, textFont, textRect, textColor, flags);
        }
        ///<summary>
        /// Draws a single line of text inside the padded area of a rectangle.
        ///</summary>
        internal static void DrawTextRun(string text, Font textFont, Color textColor, Color backColor, Rectangle textMarginRect, Padding textPadding, PaintEventArgs e)
        {

            // Same inner rectangle rule as DrawTextBlock: padding is removed from every side of
            // the margin rectangle before filling and drawing.
            Rectangle rect = new Rectangle(
                new Point(textMarginRect.Location.X + textPadding.Left, textMarginRect.Location.Y + textPadding.Top),
                new Size(textMarginRect.Size.Width - textPadding.Left - textPadding.Right,
                textMarginRect.Height - textPadding.Top - textPadding.Bottom)
            );

            SolidBrush sb = new SolidBrush(textColor);

            // Same GDI+ settings as DrawTextBlock: antialiasing and a one-line typographic format
            // trimmed with an ellipsis.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            StringFormat drawFormat = new StringFormat(StringFormat.GenericTypographic)
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Near,
                FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip,
                HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None
            };

            SolidBrush backBrush = new SolidBrush(backColor);

            e.Graphics.FillRectangle(backBrush, rect);
            backBrush.Dispose();

            // Text goes on top of the freshly filled background; the format and both brushes are
            // disposed after use.
            e.Graphics.DrawString(text, textFont, sb, rect, drawFormat);
            drawFormat.Dispose();

            sb.Dispose();

        }
        #endregion

        #region Positioning

        /// <summary>
        /// Places padded content inside a container using fixed horizontal and vertical offsets.
        /// </summary>
        /// <param name="containerSize">Container area.</param>
        /// <param name="contentSize">Content size before padding.</param>
        /// <param name="contentPadding">Content padding.</param>
        /// <param name="offsetX">Horizontal offset from the container edge.</param>
        /// <param name="offsetY">Vertical offset from the container edge.</param>
        /// <param name="position">Position within container.</param>
        /// <returns>Rectangle where content is to be located.</returns>
        internal static Rectangle AlignContentRect(Size containerSize, Size contentSize, Padding contentPadding, int offsetX, int offsetY, ContentPosition position)
        {
            // Padding is added to the content size first, so the returned rectangle has the padded
            // size and the edge positions put that padded box against the offset.
            contentSize.Width = contentSize.Width + contentPadding.Left + contentPadding.Right;
            contentSize.Height = contentSize.Height + contentPadding.Top + contentPadding.Bottom;

            int posX = offsetX;
            int posY = offsetY;

            // Edge positions use the offsets; centered positions ignore them and center in the
            // whole container. For 149 by 43, content 40 by 12 with padding 2 (padded 44 by 16)
            // and offsetX 3, TopRight gives x 149 - 3 - 44 = 102, and MiddleCenter gives y (43 -
            // 16) / 2 = 13 after integer division.
            switch (position)
            {
                case ContentPosition.TopLeft:
                    posX = offsetX;
                    posY = offsetY;
                    break;
                case ContentPosition.TopCenter:
                    posX = (containerSize.Width - contentSize.Width) / 2;
                    posY = offsetY;
                    break;
                case ContentPosition.TopRight:
                    posX = containerSize.Width - offsetX - contentSize.Width;
                    posY = offsetY;
                    break;
                case ContentPosition.MiddleLeft:
                    posX = offsetX;
                    posY = (containerSize.Height - contentSize.Height) / 2;
                    break;
                case ContentPosition.MiddleCenter:
                    posX = (containerSize.Width - contentSize.Width) / 2;
                    posY = (containerSize.Height - contentSize.Height) / 2;
                    break;
                case ContentPosition.MiddleRight:
                    posY = (containerSize.Height - contentSize.Height) / 2;
                    posX = containerSize.Width - offsetX - contentSize.Width;
                    break;
                case ContentPosition.BottomLeft:
                    posX = offsetX;
                    posY = containerSize.Height - offsetY - contentSize.Height;
                    break;
                case ContentPosition.BottomCenter:
                    posX = (containerSize.Width - contentSize.Width) / 2;
                    posY = containerSize.Height - offsetY - contentSize.Height;
                    break;
                case ContentPosition.BottomRight:
                    posX = containerSize.Width - offsetX - contentSize.Width;
                    posY = containerSize.Height - offsetY - contentSize.Height;
                    break;
                // UserDefined keeps the offsets themselves as the position.
                case ContentPosition.UserDefined:
                    break;
            }

            return new Rectangle(new Point(posX, posY), contentSize);
        }

        /// <summary>
        /// Places padded content inside a container whose edges are reduced by the given offsets.
        /// </summary>
        internal static Rectangle AlignWithinOffsets(Size containerSize, Size contentSize, Padding contentPadding, Padding offsets, ContentPosition position)
        {
            // Forwards unchanged to AlignWithinPadding.
            return AlignWithinPadding(containerSize, contentSize, contentPadding, offsets, position);
        }

        /// <summary>
        /// Places padded content inside a container whose edges are reduced by the given offsets.
        /// </summary>
        /// <param name="containerSize">Container area.</param>
        /// <param name="contentSize">Content size before padding.</param>
        /// <param name="contentPadding">Content padding.</param>
        /// <param name="offsets">Container offsets.</param>
        /// <param name="position">Position within container.</param>
        /// <returns>Rectangle where content is to be located.</returns>
        internal static Rectangle AlignWithinPadding(Size containerSize, Size contentSize, Padding contentPadding, Padding offsets, ContentPosition position)
        {
            // The content grows by its padding before placement, as in AlignContentRect.
            contentSize.Width = contentSize.Width + contentPadding.Left + contentPadding.Right;
            contentSize.Height = contentSize.Height + contentPadding.Top + contentPadding.Bottom;

            // Centering happens inside the area left after removing the offsets, then shifts by
            // the left or top offset. For 149 by 43, offsets of 4 on every side and a padded size
            // of 44 by 16: centerX (149 - 8 - 44) / 2 + 4 = 52, centerY (43 - 8 - 16) / 2 + 4 =
            // 13, rightX 149 - 4 - 44 = 101, bottomY 43 - 4 - 16 = 23.
            int centerX = (containerSize.Width - offsets.Left - offsets.Right - contentSize.Width) / 2 + offsets.Left;
            int centerY = (containerSize.Height - offsets.Top - offsets.Bottom - contentSize.Height) / 2 + offsets.Top;
            int rightX = containerSize.Width - offsets.Right - contentSize.Width;
            int bottomY = containerSize.Height - offsets.Bottom - contentSize.Height;

            // Default used for UserDefined and any unlisted position: the top-left corner inside
            // the offsets. Content larger than the area makes the right, bottom and center values
            // fall below the offsets or go negative; nothing clamps them.
            int posX = offsets.Left;
            int posY = offsets.Top;

            switch (position)
            {
                case ContentPosition.TopLeft:
                    posX = offsets.Left;
                    posY = offsets.Top;
                    break;
                case ContentPosition.TopCenter:
                    posX = centerX;
                    posY = offsets.Top;
                    break;
                case ContentPosition.TopRight:
                    posX = rightX;
                    posY = offsets.Top;
                    break;
                case ContentPosition.MiddleLeft:
                    posX = offsets.Left;
                    posY = centerY;
                    break;
                case ContentPosition.MiddleCenter:
                    posX = centerX;
                    posY = centerY;
                    break;
                case ContentPosition.MiddleRight:
                    posX = rightX;
                    posY = centerY;
                    break;
                case ContentPosition.BottomLeft:
                    posX = offsets.Left;
                    posY = bottomY;
                    break;
                case ContentPosition.BottomCenter:
                    posX = centerX;
                    posY = bottomY;
                    break;
                case ContentPosition.BottomRight:
                    posX = rightX;
                    posY = bottomY;
                    break;
                case ContentPosition.UserDefined:
                    break;
            }

            return new Rectangle(new Point(posX, posY), contentSize);
        }

        #endregion

        #endregion

        #region Private Subroutines

        /// <summary>
        /// Does nothing; repainting after a size change comes from the ResizeRedraw style set in
        /// the constructor, and the runtime size is held by SetBoundsCore.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the radius of a star's inner points as a fraction of its outer radius, for
        /// DetermineShapePoints.
        /// </summary>
        private double CosBasedOnSize(int nbrVertices, int rank) {

            // Fewer than five points use the fixed factor 0.33 instead of the chord intersection
            // below.
            if (nbrVertices < 5) { return 0.33f; }

            // On a unit circle, one chord runs from the top vertex to the vertex rank steps ahead
            // and another from the next vertex to the vertex rank steps back; they cross at the
            // star's inner corner, whose distance from the center is the factor. Five points with
            // rank 2 give about 0.382, six points with rank 2 about 0.577.
            double angle = 2 * Math.PI / nbrVertices;

            double a1 = -Math.PI / 2;    // Center vertex
            double a_center1 = a1 + angle * rank;
            double a2 = a1 + angle;
            double a_center2 = a2 - angle * rank;

            PointF A1 = new PointF((float) Math.Cos(a1), (float) Math.Sin(a1));
            PointF Center1 = new PointF((float) Math.Cos(a_center1), (float) Math.Sin(a_center1));
            PointF A2 = new PointF((float) Math.Cos(a2), (float) Math.Sin(a2));
            PointF Center2 = new PointF((float) Math.Cos(a_center2), (float) Math.Sin(a_center2));

            GetIntersection(
                A1, Center1,
                A2, Center2,
                out bool lines_intersect, out bool segments_intersect, out PointF intersection,
                out PointF close1, out PointF close2
            );

            // Only the intersection point is used here; the other outputs are discarded. Its
            // distance from the origin is the factor because the circle is centered at the origin
            // with radius 1.
            return Math.Sqrt(intersection.X * intersection.X + intersection.Y * intersection.Y);

        }

        /// <summary>
        /// Finds the point where the lines p1-p2 and p3-p4 intersect, and
        /// the points on each segment closest to each other.
        /// </summary>
        private void GetIntersection(PointF p1, PointF p2, PointF p3, PointF p4,
            out bool linesIntersect, out bool segmentsIntersect, out PointF intersection,
            out PointF closeP1, out PointF closeP2)
        {
            // Direction vectors of both lines; t1 and t2 below are the positions of the crossing
            // along p1 to p2 and along p3 to p4.
            float dx12 = p2.X - p1.X;
            float dy12 = p2.Y - p1.Y;
            float dx34 = p4.X - p3.X;
            float dy34 = p4.Y - p3.Y;

            // Cross product of the two directions; it is zero when the lines are parallel.
            float denominator = dy12 * dx34 - dx12 * dy34;

            float t1 = ((p1.X - p3.X) * dy34 + (p3.Y - p1.Y) * dx34) / denominator;

            // A zero denominator with a nonzero numerator divides to infinity, which marks the
            // lines as parallel and sets every output point to NaN.
            if (float.IsInfinity(t1))
            {
                // lines are parallel
                linesIntersect = false;
                segmentsIntersect = false;
                intersection = new PointF(float.NaN, float.NaN);
                closeP1 = new PointF(float.NaN, float.NaN);
                closeP2 = new PointF(float.NaN, float.NaN);
                return;
            }

            linesIntersect = true;

            // Parameter along p3 to p4 from the same cross-product formula with the roles swapped,
            // which is why the denominator is negated.
            float t2 = ((p3.X - p1.X) * dy12 + (p1.Y - p3.Y) * dx12) / -denominator;

            intersection = new PointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);

            // The segments themselves meet only when both parameters lie within 0 to 1, that is,
            // when the crossing lies between the end points of each segment.
            segmentsIntersect = t1 >= 0f && t1 <= 1f && t2 >= 0f && t2 <= 1f;

            // Clamping each parameter to 0..1 pulls it to the nearest end of its own segment,
            // giving the points closeP1 and closeP2 on the segments.
            if (t1 < 0f)
            {
                t1 = 0f;
            }
            else if (t1 > 1f)
            {
                t1 = 1f;
            }

            if (t2 < 0f)
            {
                t2 = 0f;
            }
            else if (t2 > 1f)
            {
                t2 = 1f;
            }

            closeP1 = new PointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);
            closeP2 = new PointF(p3.X + dx34 * t2, p3.Y + dy34 * t2);
        }

        /// <summary>
        /// Ensures that the control dimension is fixed based
        /// on property-set design-time dimensions defined by
        /// <see cref="TileProps.Size">Tile.Size</see> and
        /// prevents any resizing outside the designer.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Outside the designer the requested width and height are replaced by Tile.Size, so
            // docking, a parent or code cannot resize the tile and only the location follows the
            // request. In the designer the requested size is kept so the tile can be sized there.
            if (this.DesignMode == false) {
                base.SetBoundsCore(x, y, Tile.Size.Width, Tile.Size.Height, specified);
            } else {
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }
        private void Control_DoubleClick(object sender, EventArgs e)
        {

            if (OnTileDoubleClick != null)
            {
                OnTileDoubleClick(this);
            }

        }
        /// <summary>
        /// MouseClick is raised for any mouse button, so OnTileClick fires for right and middle
        /// clicks too, and subscribers receive only the tile, not the button that was pressed.
        /// </summary>
        private void Control_OnTileClick(System.Object sender, EventArgs e)
        {
            if (OnTileClick != null)
            {
                OnTileClick(this);
            }

        }
        /// <summary>
        /// Raised as the pointer moves onto the tile; OnTileLeave below is its counterpart when the
        /// pointer moves off.
        /// </summary>
        private void Control_OnTileEnter(System.Object sender, EventArgs e)
        {

            if (OnTileEnter != null)
            {
                OnTileEnter(this);
            }

        }
        private void Control_OnTileLeave(System.Object sender, EventArgs e)
        {

            if (OnTileLeave != null)
            {
                OnTileLeave(this);
            }

        }



        /// <summary>
        /// Recomputes the layout of every item. Text items come first and flags last, because flags
        /// placed at a callsign or country head or tail read the text rectangles computed above.
        /// </summary>
        private void RefreshAll(string e)
        {
            Call_Initialize(e);
            Country_Initialize(e);
            State_Initialize(e);
            Signal_Initialize(e);
            Mode_Initialize(e);
            B4_Initialize(e);
            Status_Initialize(e);
            Level_Initialize(e);
            FlagLotw_Initialize(e);
            FlagEqsl_Initialize(e);
            FlagCq_Initialize(e);
            FlagB4_Initialize(e);
            FlagTxtMsg_Initialize(e);
        }

        /// <summary>
        /// Lays out again only the flags anchored to the callsign; FlagChange.Position takes each
        /// flag handler's full path, invalidating the old flag area and computing the new rectangle
        /// and shape.
        /// </summary>
        private void RefreshContentPositions()
        {
            if ((FlagCq.Position == FlagPosition.CallsignHead) || (FlagCq.Position == FlagPosition.CallsignTail))
            {
                FlagCq_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagB4.Position == FlagPosition.CallsignHead) || (FlagB4.Position == FlagPosition.CallsignTail))
            {
                FlagB4_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagLotw.Position == FlagPosition.CallsignHead) || (FlagLotw.Position == FlagPosition.CallsignTail))
            {
                FlagLotw_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagEqsl.Position == FlagPosition.CallsignHead) || (FlagEqsl.Position == FlagPosition.CallsignTail))
            {
                FlagEqsl_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagTxtMsg.Position == FlagPosition.CallsignHead) || (FlagTxtMsg.Position == FlagPosition.CallsignTail))
            {
                FlagTxtMsg_OnFlagPropsChanged(FlagChange.Position);
            }
        }

        /// <summary>
        /// Same as RefreshContentPositions, for flags anchored to the country text.
        /// </summary>
        private void RefreshContentPositionsCT()
        {
            if ((FlagCq.Position == FlagPosition.CountryHead) || (FlagCq.Position == FlagPosition.CountryTail))
            {
                FlagCq_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagB4.Position == FlagPosition.CountryHead) || (FlagB4.Position == FlagPosition.CountryTail))
            {
                FlagB4_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagLotw.Position == FlagPosition.CountryHead) || (FlagLotw.Position == FlagPosition.CountryTail))
            {
                FlagLotw_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagEqsl.Position == FlagPosition.CountryHead) || (FlagEqsl.Position == FlagPosition.CountryTail))
            {
                FlagEqsl_OnFlagPropsChanged(FlagChange.Position);
            }

            if ((FlagTxtMsg.Position == FlagPosition.CountryHead) || (FlagTxtMsg.Position == FlagPosition.CountryTail))
            {
                FlagTxtMsg_OnFlagPropsChanged(FlagChange.Position);
            }
        }

        /// <summary>
        /// Default paint event for entire control area.
        /// Overridden so it by-passes default
        /// background paint event.
        /// </summary>
        /// <param name="sender">Triggering object.</param>
        /// <param name="e">Paint event.</param>
        private void Control_Paint(object sender, PaintEventArgs e)
        {
            // While BeginUpdate is in effect the whole paint is skipped, so nothing is drawn from
            // half-updated layout data. EndUpdate clears the flag and invalidates the tile.
            if (_Suspended == true) { return; }

            // The background goes first so every later item is drawn over it.
            GdiPlus_RenderBackground(e);

            // Where rectangles overlap, later items cover earlier ones: the callsign covers the
            // other texts, the border covers anything at the edges, and the flags come last on top
            // of everything.
            Country_Paint(this, e);
            Status_Paint(this, e);
            State_Paint(this, e);
            Signal_Paint(this, e);
            Mode_Paint(this, e);

            B4_Paint(this, e);

            Call_Paint(this, e);

            Level_Paint(this, e);

            GdiPlus_RenderBorder(e);

            FlagCq_Paint(this, e);
            FlagB4_Paint(this, e);
            FlagTxtMsg_Paint(this, e);
            FlagLotw_Paint(this, e);
            FlagEqsl_Paint(this, e);

        }

        /// <summary>
        /// Invalidates the control and recalculates all content
        /// when any border property changes.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void Border_OnBorderPropsChanged(BorderChange e)
        {

            // A disabled control ignores property changes here: nothing is invalidated or
            // recomputed, and the stored rectangles stay as they were until a later change reaches
            // a handler while the control is enabled. Every handler below has the same guard.
            if (Enabled == false) { return; }

            // The whole client area is invalidated because new border offsets shift every item.
            Invalidate(ClientRectangle);

            // Then every item is laid out again against the new offsets.
            RefreshAll(e.ToString());

        }

        /// <summary>
        /// Sets flag properties and invalidates flag
        /// region when any flag property changes.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void FlagB4_OnFlagPropsChanged(FlagChange e)
        {

            if (Enabled == false) { return; }
			
			// A color or visibility change leaves position and shape as they are, so repainting
			// the current flag area is enough.
			if (e == FlagChange.Color || e == FlagChange.Visible) {

				Invalidate(FlagB4.ClientRectangle);
                return;

            }

            // For any other change, such as position, size, padding or shape type, the old area is
            // invalidated while ClientRectangle still holds it, so the old flag is erased;
            // FlagB4_Initialize then invalidates the new area.
            Invalidate(FlagB4.ClientRectangle);

            FlagB4_Initialize(e.ToString());

        }

        private void FlagCq_OnFlagPropsChanged(FlagChange e)
        {

            if (Enabled == false) { return; }
			
			// Same split as the B4 flag handler: color or visibility repaints in place, any other
			// change moves or reshapes the flag.
			if (e == FlagChange.Color || e == FlagChange.Visible) {

				Invalidate(FlagCq.ClientRectangle);
                return;

            }

            Invalidate(FlagCq.ClientRectangle);

            FlagCq_Initialize(e.ToString());

        }

        private void FlagEqsl_OnFlagPropsChanged(FlagChange e)
        {

            if (Enabled == false) { return; }
			
			if (e == FlagChange.Color || e == FlagChange.Visible) {

				Invalidate(FlagEqsl.ClientRectangle);
                return;

            }

            Invalidate(FlagEqsl.ClientRectangle);

            FlagEqsl_Initialize(e.ToString());


        }

        private void FlagLotw_OnFlagPropsChanged(FlagChange e)
        {

            if (Enabled == false) { return; }
			
			if (e == FlagChange.Color || e == FlagChange.Visible) {

				Invalidate(FlagLotw.ClientRectangle);
                return;

            }


            Invalidate(FlagLotw.ClientRectangle);

            FlagLotw_Initialize(e.ToString());

        }

        private void FlagTxtMsg_OnFlagPropsChanged(FlagChange e)
        {

            if (Enabled == false) { return; }
			
			if (e == FlagChange.Color || e == FlagChange.Visible) {

				Invalidate(FlagTxtMsg.ClientRectangle);
                return;

            }

            Invalidate(FlagTxtMsg.ClientRectangle);

            FlagTxtMsg_Initialize(e.ToString());

        }

        /// <summary>
        /// Sets level properties and invalidates level
        /// region when any level property changes.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void Level_OnLevelPropChanged(LevelChange e)
        {
            if (Enabled == false) { return; }
            // Color and visibility changes repaint the current graph area; any other change, such
            // as a new value, orientation or style, resizes and moves the graph.
            if (e == LevelChange.ForeColor || e == LevelChange.BackColor || e == LevelChange.Visible)
            {
                Invalidate(Level.ClientRectangle);
                return;
            }

            Invalidate(Level.ClientRectangle);

            Level_Initialize(e.ToString());

        }

        /// <summary>
        /// Sets B4 text properties and invalidates B4 text
        /// region when any property changes.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void B4_OnTextPropChanged(TextChange e)
        {

            if (Enabled == false) { return; }
            // Text items follow the same split, using BackRectangle, which covers the text, its
            // padding and its background.
            if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible)
            {
                Invalidate(TextB4.BackRectangle);
                return;
            }

            Invalidate(TextB4.BackRectangle);

            B4_Initialize(e.ToString());
            
            
        }

        private void Call_OnTextPropChanged(TextChange e) {

            if (Enabled == false) { return; }
			
			// Changes to the callsign rectangles made here do not move flags anchored to the
			// callsign; RefreshTextCallsign and Data_OnDataPropChanged call
			// RefreshContentPositions for that after this handler.
			if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible) {
                Invalidate(TextCallsign.BackRectangle);
                return;
            }

            Invalidate(TextCallsign.BackRectangle);

            Call_Initialize(e.ToString());
            

        }

        private void Country_OnTextPropChanged(TextChange e)
        {

            if (Enabled == false) { return; }
            if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible)
            {
                Invalidate(TextCountry.BackRectangle);
                return;
            }

            Invalidate(TextCountry.BackRectangle);

            Country_Initialize(e.ToString());

        }

        private void Mode_OnTextPropChanged(TextChange e)
        {

            if (Enabled == false) { return; }
            if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible)
            {
                Invalidate(TextMode.BackRectangle);
                return;
            }

            Invalidate(TextMode.BackRectangle);

            Mode_Initialize(e.ToString());

        }

        private void Signal_OnTextPropChanged(TextChange e)
        {

            if (Enabled == false) { return; }
            if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible)
            {
                Invalidate(TextSignal.BackRectangle);
                return;
            }

            Invalidate(TextSignal.BackRectangle);

            Signal_Initialize(e.ToString());

        }

        private void State_OnTextPropChanged(TextChange e)
        {
            
            if (Enabled == false) { return; }
            if (e == TextChange.ForeColor || e == TextChange.BackColor || e == TextChange.Visible)
            {
                Invalidate(TextState.BackRectangle);
                return;
            }

            Invalidate(TextState.BackRectangle);

            State_Initialize(e.ToString());

        }

        /// <summary>
        /// Sets tile text properties and invalidates tile text
        /// region when any property changes.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void Status_OnStatusPropChanged(StatusChange e)
        {

            if (Enabled == false) { return; }
            
			if (e == StatusChange.ForeColor || e == StatusChange.BackColor || e == StatusChange.Visible) {

                Invalidate(TextStatus.BackRectangle);
                return;

            }

            // The status string is rebuilt first so Status_Initialize measures the new text; the
            // invalidate in between still hits the old rectangle because the layout has not
            // changed yet.
            StatusInit();

            Invalidate(TextStatus.BackRectangle);

            Status_Initialize(e.ToString());

        }

        /// <summary>
        /// Refreshes the parts of the control affected by a data change.
        /// </summary>
        /// <param name="e">Change enum.</param>
        private void Data_OnDataPropChanged(DataChange e)
        {

            if (Enabled == false) { return; }

            // Each data change refreshes only the item that displays it; IsB4 refreshes both the
            // B4 flag and the B4 text. Changes not listed, such as alert or tooltip data, repaint
            // nothing here.
            switch (e)
            {
                case DataChange.Callsign:
                    RefreshTextCallsign();
                    break;
                case DataChange.Country:
                    RefreshTextCountry();
                    break;
                case DataChange.Mode:
                    RefreshTextMode();
                    break;
                case DataChange.Signal:
                    RefreshTextSignal();
                    break;
                case DataChange.StateCode:
                    RefreshTextState();
                    break;
                case DataChange.IsLotw:
                    RefreshFlagLotw();
                    break;
                case DataChange.IsEqsl:
                    RefreshFlagEqsl();
                    break;
                case DataChange.IsCq:
                    RefreshFlagCQ();
                    break;
                case DataChange.IsB4:
                    RefreshFlagB4();
                    RefreshB4();
                    break;
                case DataChange.TxtMsgOn:
                    RefreshFlagTxtMsg();
                    break;
                case DataChange.Level:
                    RefreshLevel();
                    break;
            }

            // the status line shows these values
            if (e == DataChange.Mode || e == DataChange.Signal || e == DataChange.StateCode ||
                e == DataChange.IsLotw || e == DataChange.IsEqsl || e == DataChange.IsCq ||
                e == DataChange.IsB4 || e == DataChange.TxtMsgOn)
            {
                // StatusInit builds the status string from exactly these values, so only these
                // changes rebuild it; callsign, country and level changes leave it alone.
                RefreshTextStatus();
            }

        }

        private void Tile_OnTilePropChanged(TileChange e)
        {

            if (Enabled == false) { return; }
			
			// A size change reruns full initialization at Tile.Size; any other tile change, such
			// as a color or gradient setting, affects only the background, so a plain full
			// invalidate is enough.
			if (e == TileChange.Size) {
                Tile_Initialize(Tile.Size);
                return;
            }

            // General invalidate
            // Accomodates any event
            // where the tile color is changed
            Invalidate();

        }

        /// <summary>
        /// Initializes control dimensions from the current client size.
        /// </summary>
        private void Tile_Initialize()
        {

            // The parameterless and Size overloads both end in the width-and-height version below.
            Tile_Initialize(ClientSize.Width, ClientSize.Height);

        }

        /// <summary>
        /// Initializes control default values, positions, dimensions, etc.
        /// </summary>
        /// <param name="size">Control size.</param>
        private void Tile_Initialize(Size size)
        {

            Tile_Initialize(size.Width, size.Height);
            
        }

        /// <summary>
        /// Applies a new tile size and lays out every item against it.
        /// </summary>
        private void Tile_Initialize(int width, int height)
        {

            // make sure the local copy is updated
            _ContentMaxSize.Width = width;
            // Records the requested size; the client size set next is what layout actually reads.
            _ContentMaxSize.Height = height;
            
            // SetClientSizeCore sets the size through the normal bounds path, which at runtime
            // passes SetBoundsCore and ends at Tile.Size; every item is then laid out again
            // because all positions depend on ClientSize.
            SetClientSizeCore(width, height);
            RefreshAll(string.Empty);
            Invalidate();

        }
        
        


        #region Control Paint Methods

        private void FlagB4_Paint(object sender, PaintEventArgs e)
        {

            // A flag is painted only when both its Visible setting and the matching data value are
            // true; clearing either hides it.
            if (FlagB4.Visible == false) { return; }
            if (Data.IsB4 == false) { return; }

            // With MatchColors on, every flag takes the callsign foreground color instead of its
            // own.
            Color color = (MatchColors == true) ? TextCallsign.ForeColor : FlagB4.Color;

            // Fills the path built by FlagB4_Initialize; no geometry is computed during painting.
            GdiPlus_RenderFlag(color, FlagB4.GPath, e);
            

        }

        /// <summary>
        /// Paint the CQ flag.
        /// </summary>
        private void FlagCq_Paint(object sender, PaintEventArgs e)
        {

            if (FlagCq.Visible == false) { return; }
            if (Data.IsCq == false) { return; }

            Color color = (MatchColors == true) ? TextCallsign.ForeColor : FlagCq.Color;

            GdiPlus_RenderFlag(color, FlagCq.GPath, e);
            

        }

        /// <summary>
        /// Paint the Eqsl flag.
        /// </summary>
        private void FlagEqsl_Paint(object sender, PaintEventArgs e)
        {

            if (FlagEqsl.Visible == false) { return; }
            if (Data.IsEqsl == false) { return; }

            Color color = (MatchColors == true) ? TextCallsign.ForeColor : FlagEqsl.Color;

            GdiPlus_RenderFlag(color, FlagEqsl.GPath, e);



            }

        /// <summary>
        /// Paint the Lotw flag.
        /// </summary>
        private void FlagLotw_Paint(object sender, PaintEventArgs e)
        {

            if (FlagLotw.Visible == false) { return; }
            if (Data.IsLotw == false) { return; }

            Color color = (MatchColors == true) ? TextCallsign.ForeColor : FlagLotw.Color;

            GdiPlus_RenderFlag(color, FlagLotw.GPath, e);
            

        }

        /// <summary>
        /// Renders the flag to target within property defined region.
        /// </summary>
        /// <param name="color">Flag default color.</param>
        /// <param name="flag">Flag to render.</param>
        /// <param name="e">Paint event data.</param>
        private void GdiPlus_RenderFlag(Color color, GraphicsPath flag, PaintEventArgs e)
        {


            // High-quality pixel offset and antialiasing remain set on the Graphics, so every flag
            // painted after this one uses them as well.
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            SolidBrush brush = new SolidBrush(color);

            // Flags are only filled, never outlined.
            e.Graphics.FillPath(brush, flag);

            brush.Dispose();


        }

        /// <summary>
        /// Paint the Message  flag.
        /// </summary>
        private void FlagTxtMsg_Paint(object sender, PaintEventArgs e)
        {

            if (FlagTxtMsg.Visible == false) { return; }
            if (Data.TxtMsgOn == false) { return; }

            Color color = (MatchColors == true) ? TextCallsign.ForeColor : FlagTxtMsg.Color;

            GdiPlus_RenderFlag(color, FlagTxtMsg.GPath, e);
            

        }

        private void Level_Paint(object sender, PaintEventArgs e)
        {

            if (Level.Visible == false) { return; }

            // Segments use the foreground color; the background color fills the graph rectangle
            // only when there is no gradient.
            Color foreColor = (MatchColors == true) ? TextCallsign.ForeColor : Level.ForeColor;
            Color backColor = (MatchColors == true) ? TextCallsign.BackColor : Level.BackColor;

            // The fill argument is off while the tile has a gradient background, so the gradient
            // shows behind the segments.
            DrawLevelSegments(Data.Level, foreColor, backColor, Level.ClientRectangle, Level.Padding, Level.Position,
                Level.Orientation, Level.Style, Level.SegWidth, Level.SegHeight, Level.SegGap, !Tile.GradientBackground, e);
            

        }

        private void B4_Paint(object sender, PaintEventArgs e)
        {

            if (TextB4.Visible == false) { return; }
            // The B4 text needs both its Visible setting and Data.IsB4, the same pair of
            // conditions as the B4 flag.
            if (Data.IsB4 == false) { return; }
            Color textB4HoldForeColor = (MatchColors == true)  ? TextCallsign.ForeColor : TextB4.ForeColor;
            Color textB4HoldBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextB4.BackColor;

            // The B4 text is the fixed string "B4", drawn only while Data.IsB4 is set.
            DrawTextLine(e.Graphics, "B4", TextB4.Font, textB4HoldForeColor, textB4HoldBackColor, TextB4.TextRectangle, TextB4.BackRectangle, !Tile.GradientBackground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
            

        }

        private void Call_Paint(object sender, PaintEventArgs e)
        {

            if (TextCallsign.Visible == false) { return; }

            // The callsign always uses its own colors, since it is the source the other items
            // match; there is no MatchColors choice here.
            string text = Data.Callsign;
            
            DrawTextLine(e.Graphics, text, TextCallsign.Font, TextCallsign.ForeColor,
                TextCallsign.BackColor, TextCallsign.TextRectangle, TextCallsign.BackRectangle, !Tile.GradientBackground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);

        }

        private void Country_Paint(object sender, PaintEventArgs e)
        {

            if (TextCountry.Visible == false) { return; }

            string text = Data.Country;

            Color textCountryForeColor = (MatchColors == true) ? TextCallsign.ForeColor : TextCountry.ForeColor;
            Color textCountryBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextCountry.BackColor;

            DrawTextLine(e.Graphics, text, TextCountry.Font, textCountryForeColor, textCountryBackColor,
                TextCountry.TextRectangle, TextCountry.BackRectangle, !Tile.GradientBackground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                
            
        }

        private void Mode_Paint(object sender, PaintEventArgs e)
        {

            if (TextMode.Visible == false) { return; }
            // Mode is the only text item skipped for empty or whitespace text, so no background
            // box is painted for it; the other items still fill their back rectangle when their
            // text is empty.
            if (string.IsNullOrWhiteSpace(Data.Mode)) { return; }

            string text = Data.Mode;

            Color textModeForeColor = (MatchColors == true) ? TextCallsign.ForeColor : TextMode.ForeColor;
            Color textModeBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextMode.BackColor;

            DrawTextLine(e.Graphics, text, TextMode.Font, textModeForeColor, textModeBackColor,
                TextMode.TextRectangle, TextMode.BackRectangle, !Tile.GradientBackground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                

        }

        private void Signal_Paint(object sender, PaintEventArgs e)
        {

            if (TextSignal.Visible == false) { return; }

            string text = Data.Signal;

            Color textSignalForeColor = (MatchColors == true) ? TextCallsign.ForeColor : TextSignal.ForeColor;
            Color textSignalBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextSignal.BackColor;
            DrawTextLine(e.Graphics, text, TextSignal.Font, textSignalForeColor, textSignalBackColor,
                TextSignal.TextRectangle, TextSignal.BackRectangle, !Tile.GradientBackground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                
            

        }

        private void State_Paint(object sender, PaintEventArgs e)
        {

            if (TextState.Visible == false) { return; }

            string text = Data.StateCode;

            Color textStateForeColor = (MatchColors == true) ? TextCallsign.ForeColor : TextState.ForeColor;
            Color textStateBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextState.BackColor;

            DrawTextLine(e.Graphics, text, TextState.Font, textStateForeColor, textStateBackColor,
                TextState.TextRectangle, TextState.BackRectangle, !Tile.GradientBackground,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                
            

        }

        private void Status_Paint(object sender, PaintEventArgs e)
        {

            if (TextStatus.Visible == false) { return; }

            // Shows TextStatus.Text as built by StatusInit; Data is not read here.
            string text = TextStatus.Text;
            
            Color textStatusForeColor = (MatchColors == true) ? TextCallsign.ForeColor : TextStatus.ForeColor;
            Color textStatusBackColor = (MatchColors == true) ? TextCallsign.BackColor : TextStatus.BackColor;

            DrawTextLine(e.Graphics, text, TextStatus.Font, textStatusForeColor, textStatusBackColor,
                TextStatus.TextRectangle, TextStatus.BackRectangle, !Tile.GradientBackground,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                
            

        }
        #endregion
        #region RenderGdiPlus
        
        private void GdiPlus_RenderBackground(PaintEventArgs e)
        {
            
            // With MatchColors on, the solid background uses the callsign back color, so the color
            // swap in Tile_Timer drives the flashing background either way.
            Color backColor = (MatchColors == true) ? TextCallsign.BackColor : Tile.Color;
            

            // The gradient runs top to bottom from GradientColor1 to GradientColor2 and ignores
            // both Tile.Color and MatchColors.
            if (Tile.GradientBackground == true)
            {
                LinearGradientBrush cBrush = new LinearGradientBrush(ClientRectangle, Tile.GradientColor1, Tile.GradientColor2, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(cBrush, ClientRectangle);
                cBrush.Dispose();
            }
            else
            {
                SolidBrush aBrush = new SolidBrush(backColor);
                e.Graphics.FillRectangle(aBrush, ClientRectangle);
                aBrush.Dispose();
            }



        }

        /// <summary>
        /// Draws the border frame inside the border margin.
        /// </summary>
        private void GdiPlus_RenderBorder(PaintEventArgs e)
        {

            // Drawn only when the border is both enabled and visible; OffsetFromBorder still
            // counts a border that is enabled but hidden, so flags and the graph keep their inset.
            if (Border.Enabled == false || Border.Visible == false) { return; }

            int x = Border.Margin.Left;
            int y = Border.Margin.Top;
            // The frame spans the client area minus the border margin on each side.
            int width = ClientSize.Width - Border.Margin.Left - Border.Margin.Right;
            int height = ClientSize.Height - Border.Margin.Top - Border.Margin.Bottom;

            // For pens wider than one pixel, one is taken off the width or height when
            // MiscLibrary.IsEven reports that axis's margin total as not even; client width 147
            // with margins 2 and 3 gives width 142, difference 5, so width becomes 141.
            if (Border.Width > 1)
            {
                // keep the frame centered when the margin difference is odd
                width -= MiscLibrary.IsEven(ClientSize.Width - width) ? 0 : 1;
                height -= MiscLibrary.IsEven(ClientSize.Height - height) ? 0 : 1;
            }
            else
            {
                // A one-pixel pen moves the frame in by one and shortens it by one; with zero
                // margins and a 147 by 41 client area the frame starts at (1, 1) with size 146 by
                // 40.
                x++;
                y++;
                width--;
                height--;
            }

            // With MatchColors on, the border takes the callsign foreground color.
            Color color = (MatchColors == true) ? TextCallsign.ForeColor : Border.Color;

            DrawBorder(color, Border.Width, x, y, width, height, e);

        }
        
        #endregion
        
        #region Text Initialize Methods
        

        /// <summary>
        /// Initializes B4 position.
        /// </summary>
        private void FlagB4_Initialize(string e)
        {

            // Flags use OffsetFromBorder, which includes the border's inner padding; DetermineRect
            // turns position and size into a rectangle and DrawFlag builds a new path for it.
            FlagB4.ClientRectangle = DetermineRect(ClientSize, OffsetFromBorder(), FlagB4.Padding, FlagB4.Position, FlagB4.Size);
            // FlagB4_Paint fills this stored path, so it must be rebuilt whenever the rectangle or
            // shape type changes.
            FlagB4.GPath = DrawFlag(FlagB4.ClientRectangle, FlagB4.Type);

            
            // Invalidates the new area; the calling handler has already invalidated the old one.
            Invalidate(FlagB4.ClientRectangle);

        }

        /// <summary>
        /// Initializes CQ position.
        /// </summary>
        private void FlagCq_Initialize(string e)
        {

            FlagCq.ClientRectangle = DetermineRect(ClientSize, OffsetFromBorder(), FlagCq.Padding, FlagCq.Position, FlagCq.Size);
            FlagCq.GPath = DrawFlag(FlagCq.ClientRectangle, FlagCq.Type);



            Invalidate(FlagCq.ClientRectangle);

        }

        /// <summary>
        /// Initializes the Eqsl position.
        /// </summary>
        private void FlagEqsl_Initialize(string e)
        {

            FlagEqsl.ClientRectangle = DetermineRect(ClientSize, OffsetFromBorder(), FlagEqsl.Padding, FlagEqsl.Position, FlagEqsl.Size);
            FlagEqsl.GPath = DrawFlag(FlagEqsl.ClientRectangle, FlagEqsl.Type);



            Invalidate(FlagEqsl.ClientRectangle);

        }

        private void FlagLotw_Initialize(string e)
        {

            FlagLotw.ClientRectangle = DetermineRect(ClientSize, OffsetFromBorder(), FlagLotw.Padding, FlagLotw.Position, FlagLotw.Size);
            FlagLotw.GPath = DrawFlag(FlagLotw.ClientRectangle, FlagLotw.Type);



            Invalidate(FlagLotw.ClientRectangle);

        }

        private void FlagTxtMsg_Initialize(string e)
        {

            FlagTxtMsg.ClientRectangle = DetermineRect(ClientSize, OffsetFromBorder(), FlagTxtMsg.Padding, FlagTxtMsg.Position, FlagTxtMsg.Size);
            FlagTxtMsg.GPath = DrawFlag(FlagTxtMsg.ClientRectangle, FlagTxtMsg.Type);



            Invalidate(FlagTxtMsg.ClientRectangle);

        }

        private void Level_Initialize(string e)
        {

            // The graph is placed inside OffsetFromBorder, the same inset the flags use.
            Padding borderOffset = OffsetFromBorder();

            int segDim1 = 0;
            int segDim2 = 0;
            int level = Data.Level;

            if (Level.Orientation == LevelOrientation.Horizontal)
            {

                // Horizontal length is level segments plus the gaps between them: level 3,
                // SegWidth 4, SegGap 1 gives 3 * 4 + 2 * 1 = 14. At level 0 it comes out as minus
                // SegGap, and DrawLevelSegments draws nothing at that level.
                segDim1 = (level * Level.SegWidth) + ((level - 1) * Level.SegGap);

                if (Level.Style == LevelStyle.Segment)
                {
                    // Thickness is the segment height, or level + 2 for a ramp, the size of the
                    // largest ramp step; a level 3 ramp gives 5.
                    segDim2 = Level.SegHeight;
                }
                else
                {
                    segDim2 = level+2;
                }

            }
            else
            {

                // Vertical orientation swaps the roles: the length runs downward and the thickness
                // across.
                segDim2 = (level * Level.SegWidth) + ((level - 1) * Level.SegGap);

                if (Level.Style == LevelStyle.Segment)
                {
                    segDim1 = Level.SegHeight;
                }
                else
                {
                    segDim1 = level+2;
                }

            }

            Size levelSize = new Size(segDim1, segDim2);

            // The graph size plus Level.Padding is placed inside the border offsets at
            // Level.Position.
            Level.ClientRectangle = AlignWithinPadding(ClientSize, levelSize, Level.Padding, borderOffset, Level.Position);
            Invalidate(Level.ClientRectangle);
            
        }

        /// <summary>
        /// Initializes B4 text properties.
        /// </summary>
        private void B4_Initialize(string e)
        {

            // Size of proposed text dimension
            Size proposedTextBackRectSize = new Size(
                    ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextB4.Padding.Left - TextB4.Padding.Right,
                    ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextB4.Padding.Top - TextB4.Padding.Bottom
            );

            // The proposed size is the client area minus Border.Offsets and the B4 padding, the
            // most the text may occupy. Graphics.FromHwnd uses Handle, which creates the window
            // handle if it does not exist yet; the Graphics is only for measuring the literal "B4"
            // and is disposed right after.
            Graphics fg = Graphics.FromHwnd(this.Handle);

            // size of proposed text dimension measured given the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(fg, "B4", TextB4.Font, proposedTextBackRectSize,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                
            
            // From here BackRectangle is the measured size plus padding placed at TextB4.Position
            // inside Border.Offsets, and TextRectangle is that rectangle shrunk back by the
            // padding, so it has exactly the measured size.
            fg.Dispose();

            // Background Rect - the space authorized for drawn text occupying the control area
            // Locates the text background rectangle depending on its position property
            TextB4.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextB4.Padding, Border.Offsets, TextB4.Position);

            

            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextB4.TextRectangle = new Rectangle(
                TextB4.BackRectangle.Left + TextB4.Padding.Left,
                TextB4.BackRectangle.Top + TextB4.Padding.Top,
                TextB4.BackRectangle.Size.Width - TextB4.Padding.Left - TextB4.Padding.Right,
                TextB4.BackRectangle.Size.Height - TextB4.Padding.Top - TextB4.Padding.Bottom
            );

            // Invalidates the new area; the calling handler has already invalidated the old one.
            Invalidate(TextB4.BackRectangle);
            
        }

        /// <summary>
        /// Initializes callsign text properties.
        /// </summary>
        /// <param name="e"></param>
        private void Call_Initialize(string e) {

            // The callsign is read once so the measured text is the same string the layout is
            // built for.
            string text = Data.Callsign;

            // Text and Background Rectangle Size

            Size proposedTextBackRectSize = new Size(
                ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextCallsign.Padding.Left - TextCallsign.Padding.Right,
                ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextCallsign.Padding.Top - TextCallsign.Padding.Bottom
            );

            // Measuring needs a Graphics from the control's window; reading Handle creates the
            // handle if it has not been created yet.
            Graphics g = Graphics.FromHwnd(this.Handle);

            // how much proposed text dimension measured given the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, text, TextCallsign.Font, proposedTextBackRectSize,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
               
            
            // Measured with the same flags Call_Paint passes to DrawTextLine, so the drawn
            // callsign fits the measured box.
            g.Dispose();
            
            // The measured size plus padding is placed at TextCallsign.Position inside
            // Border.Offsets. A measured 50 by 14 with padding 1 all round gives a back rectangle
            // of 52 by 16 and a text rectangle of 50 by 14 one pixel inside it.
            TextCallsign.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextCallsign.Padding, Border.Offsets, TextCallsign.Position);

            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextCallsign.TextRectangle = new Rectangle(
                TextCallsign.BackRectangle.Left + TextCallsign.Padding.Left,
                TextCallsign.BackRectangle.Top + TextCallsign.Padding.Top,
                TextCallsign.BackRectangle.Size.Width - TextCallsign.Padding.Left - TextCallsign.Padding.Right,
                TextCallsign.BackRectangle.Size.Height - TextCallsign.Padding.Top - TextCallsign.Padding.Bottom
                );

            // Invalidates the new area; flags anchored to the callsign are moved separately by
            // RefreshContentPositions.
            Invalidate(TextCallsign.BackRectangle);
            
        }

        private void Country_Initialize(string e)
        {

            // Same layout steps as the callsign, applied to the country text and its own padding
            // and position.
            string text = Data.Country;

            // Text and Background Rectangle Size
            
            Size proposedTextBackRectSize = new Size(
                    ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextCountry.Padding.Left - TextCountry.Padding.Right,
                    ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextCountry.Padding.Top - TextCountry.Padding.Bottom
             );

            Graphics g = Graphics.FromHwnd(this.Handle);

            // how much proposed text dimension measured given the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, text, TextCountry.Font, proposedTextBackRectSize,
                 TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
             
            
            g.Dispose();

            // Country flags at CountryHead or CountryTail read the TextRectangle computed from
            // this, so it must be current before RefreshContentPositionsCT runs.
            TextCountry.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextCountry.Padding, Border.Offsets, TextCountry.Position);

            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextCountry.TextRectangle = new Rectangle(
                TextCountry.BackRectangle.Left + TextCountry.Padding.Left,
                TextCountry.BackRectangle.Top + TextCountry.Padding.Top,
                TextCountry.BackRectangle.Size.Width - TextCountry.Padding.Left - TextCountry.Padding.Right,
                TextCountry.BackRectangle.Size.Height - TextCountry.Padding.Top - TextCountry.Padding.Bottom
                );

            Invalidate(TextCountry.BackRectangle);
            
        }

        /// <summary>
        /// Initializes Mode text properties.
        /// </summary>
        private void Mode_Initialize(string e)
        {

            // Text and Background Rectangle Size

            Size proposedTextBackRectSize = new Size(
                    ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextMode.Padding.Left - TextMode.Padding.Right,
                    ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextMode.Padding.Top - TextMode.Padding.Bottom
                );

            // Data.Mode is measured even when empty; Mode_Paint skips drawing in that case, so the
            // empty box is never shown.
            Graphics g = Graphics.FromHwnd(this.Handle);

            // size of designated content area based on the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, Data.Mode, TextMode.Font, proposedTextBackRectSize,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
               
            
            g.Dispose();

            // Background Rect - the space authorized for drawn text occupying the control area
            // Locates the text background rectangle depending on its position property
            
            TextMode.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextMode.Padding, Border.Offsets, TextMode.Position);
            
            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextMode.TextRectangle = new Rectangle(
                TextMode.BackRectangle.Left + TextMode.Padding.Left,
                TextMode.BackRectangle.Top + TextMode.Padding.Top,
                TextMode.BackRectangle.Size.Width - TextMode.Padding.Left - TextMode.Padding.Right,
                TextMode.BackRectangle.Size.Height - TextMode.Padding.Top - TextMode.Padding.Bottom
            );



            Invalidate(TextMode.BackRectangle);
            
        }

        private void Signal_Initialize(string e)
        {

            // Text and Background Rectangle Size

            Size proposedTextBackRectSize = new Size(
                ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextSignal.Padding.Left - TextSignal.Padding.Right,
                ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextSignal.Padding.Top - TextSignal.Padding.Bottom
             );

            // Signal text is measured from Data.Signal, as drawn by Signal_Paint, with the same
            // flags.
            Graphics g = Graphics.FromHwnd(this.Handle);

            // size of designated content area based on the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, Data.Signal, TextSignal.Font, proposedTextBackRectSize,
                 TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                    
            
            g.Dispose();

            // Background Rect - Determines border area as background defined area

            TextSignal.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextSignal.Padding, Border.Offsets, TextSignal.Position);

            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextSignal.TextRectangle = new Rectangle(
                TextSignal.BackRectangle.Left + TextSignal.Padding.Left,
                TextSignal.BackRectangle.Top + TextSignal.Padding.Top,
                TextSignal.BackRectangle.Size.Width - TextSignal.Padding.Left - TextSignal.Padding.Right,
                TextSignal.BackRectangle.Size.Height - TextSignal.Padding.Top - TextSignal.Padding.Bottom
            );

            Invalidate(TextSignal.BackRectangle);
            
        }

        private void State_Initialize(string e)
        {

            // Text and Background Rectangle Size

            Size proposedTextBackRectSize = new Size(
                ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextState.Padding.Left - TextState.Padding.Right,
                ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextState.Padding.Top - TextState.Padding.Bottom
            );

            // State text is measured from Data.StateCode, the value State_Paint draws.
            Graphics g = Graphics.FromHwnd(this.Handle);

            // size of designated content area based on the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, Data.StateCode, TextState.Font, proposedTextBackRectSize,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
               
            
            g.Dispose();

            // Background Rect - Determines border area as background defined area

            TextState.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextState.Padding, Border.Offsets, TextState.Position);

            // Text Rectangle - defines the area where text is drawn actually within Text Background Rectangle
            TextState.TextRectangle = new Rectangle(
                TextState.BackRectangle.Left + TextState.Padding.Left,
                TextState.BackRectangle.Top + TextState.Padding.Top,
                TextState.BackRectangle.Size.Width - TextState.Padding.Left - TextState.Padding.Right,
                TextState.BackRectangle.Size.Height - TextState.Padding.Top - TextState.Padding.Bottom
            );

            Invalidate(TextState.BackRectangle);

        }

        private void Status_Initialize(string e)
        {

            // Text and Background Rectangle Size

            Size proposedTextBackRectSize = new Size(
                ClientSize.Width - Border.Offsets.Left - Border.Offsets.Right - TextStatus.Padding.Left - TextStatus.Padding.Right,
                ClientSize.Height - Border.Offsets.Top - Border.Offsets.Bottom - TextStatus.Padding.Top - TextStatus.Padding.Bottom
            );

            // Measures TextStatus.Text as it currently stands; callers that change data run
            // StatusInit first so the string is current.
            Graphics g = Graphics.FromHwnd(this.Handle);

            // size of designated content area based on the font size
            proposedTextBackRectSize = TextRenderer.MeasureText(g, TextStatus.Text, TextStatus.Font, proposedTextBackRectSize,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);

            g.Dispose();
            
            // The status box is placed at TextStatus.Position inside Border.Offsets, like every
            // other text item.
            TextStatus.BackRectangle = AlignWithinPadding(ClientSize, proposedTextBackRectSize, TextStatus.Padding, Border.Offsets, TextStatus.Position);

            // Text rectangle is the back rectangle minus the status padding, the area DrawTextLine
            // writes into.
            TextStatus.TextRectangle = new Rectangle(
                TextStatus.BackRectangle.Left + TextStatus.Padding.Left,
                TextStatus.BackRectangle.Top + TextStatus.Padding.Top,
                TextStatus.BackRectangle.Size.Width - TextStatus.Padding.Left - TextStatus.Padding.Right,
                TextStatus.BackRectangle.Size.Height - TextStatus.Padding.Top - TextStatus.Padding.Bottom
            );

            Invalidate(TextStatus.BackRectangle);

        }



        #endregion
        #endregion
        #region Data Initialisation
        private void StatusInit()
        {

            // Builds the status line from the data values selected by the TextStatus Show options,
            // in a fixed order.
            StringBuilder sb = new StringBuilder();

            // indicator status

            if (TextStatus.ShowSignal == true)
            {

                // Signal comes first with no separator in front of it.
                if (Data.Signal != string.Empty)
                {
                    sb.Append(Data.Signal);
                }

            }

            if (TextStatus.ShowCq == true)
            {

                if (Data.IsCq == true)
                {
                    // CQ and B4 are appended with no space, so a signal of "-05" followed by CQ
                    // reads "-05CQ".
                    sb.Append("CQ");
                }

            }

            if (TextStatus.ShowB4 == true)
            {

                if (Data.IsB4 == true)
                {
                    sb.Append("B4");
                }

            }

            if (TextStatus.ShowState == true)
            {


                if (Data.StateCode != string.Empty)
                {
                    // State and mode are each preceded by a space.
                    sb.Append(' ').Append(Data.StateCode);
                }

            }

            if (TextStatus.ShowMode == true)
            {

                if (Data.Mode != string.Empty)
                {
                    sb.Append(' ').Append(Data.Mode);
                }

            }

            if (TextStatus.ShowLotw == true)
            {
                if (Data.IsLotw == true)
                {
                    // LotW and eQSL marks are single letters with no space, combined by the
                    // replacement below.
                    sb.Append("L");
                }

            }

            if (TextStatus.ShowEqsl == true)
            {

                if (Data.IsEqsl == true)
                {
                    sb.Append("E");
                }

            }

            // Acts on the whole string built so far, before the text message mark is added, so any
            // "- " in it, such as a signal ending in a dash followed by the state's leading space,
            // becomes a single em dash.
            sb.Replace("- ", "—");

            if (TextStatus.ShowTxtMsg == true)
            {

                if (Data.TxtMsgOn == true)
                {
                    sb.Append("T");
                }

            }

            // Turns adjacent LotW and eQSL marks into "L/E". The replacement covers the whole
            // string, so the same letter pair inside signal, state or mode text is rewritten as
            // well. Signal "-05", CQ, mode "CW", LotW and eQSL give "-05CQ CWLE", then "-05CQ
            // CWL/E".
            sb.Replace("LE", "L/E");


            // Trim drops the leading space when nothing came before state or mode: only mode "CW"
            // builds " CW" and stores "CW".
            TextStatus.Text = sb.ToString().Trim();
        }


        /// <summary>
        /// Initializes tooltip text based
        /// on settings value(s).
        /// </summary>
        private void ToolTipInit()
        {

            // Starts with a fixed header line, then appends the enabled sections in a fixed order.
            StringBuilder sb = new StringBuilder("Station Info");
            sb.AppendLine();

            if (ToolTip.ShowB4 == true)
            {

                ToolTipInitB4(sb);

            }

            if (ToolTip.ShowLocation == true)
            {

                ToolTipInitLocation(sb);

            }

            if (ToolTip.ShowDistanceSP == true)
            {

                ToolTipInitDistanceSP(sb);

            }

            if (ToolTip.ShowDistanceLP == true)
            {

                ToolTipInitDistanceLP(sb);

            }

            if (ToolTip.ShowQsl == true)
            {

                ToolTipInitQsl(sb);

            }

            if (ToolTip.ShowAlerts == true)
            {

                ToolTipInitAlert(sb);

            }

            // The tooltip text is assigned once, after every section has been appended.
            ToolTip.Text = sb.ToString();

        }

        private void ToolTipInitAlert(StringBuilder sb)
        {

            // The CQ line appears in the alert section whenever IsCq is set, whether or not any
            // alert option is on.
            if (Data.IsCq == true)
            {
                sb.AppendLine("•CQ•");
            }

            if (Data.Alert.OwnCall == true)
            {
                sb.AppendLine("⚑Own Call Alert⚑");
            }


            if (Data.Alert.Callsign == true)
            {
                sb.AppendLine("☑Callsign Alert");
            }

            if (Data.Alert.Keyword == true)
            {
                // Each labelled alert follows one pattern: the label, then the value in
                // parentheses and a line break, or just a line break when the value is empty, as
                // in "[grid]: (value)".
                sb.Append("[keyword]:");
                if (Data.Keyword != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Keyword + ")");
                }
                else
                {
                    sb.AppendLine();
                }
            }

            if (Data.Alert.Continent == true)
            {
                sb.Append("[continent]:");
                if (Data.Continent != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Continent + ")");
                }
                else
                {
                    sb.AppendLine();
                }
            }

            if (Data.Alert.Dxcc == true)
            {

                sb.Append("[country]:");
                if (Data.Country != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Country + ")");
                }
                else
                {
                    sb.AppendLine();
                }
            }
            
            if (Data.Alert.County == true) {

                sb.Append("[county]:");
                if (Data.County != string.Empty) {
                    sb.AppendLine(" (" + Data.County + ")");
                } else {
                    sb.AppendLine();
                }
            }

            if (Data.Alert.State == true)
            {

                sb.Append("[state]:");
                string s = Data.StateCode;
                string sn = Data.StateName;

                // The state name is shown only together with a state code, as "[state]: (code —
                // name)"; a name without a code is left out.
                if (s != string.Empty)
                {
                    sb.Append(" (" + s);
                    if (sn != string.Empty)
                    {
                        sb.AppendLine(" — " + sn + ")");
                    }
                    else
                    {
                        sb.AppendLine(")");
                    }
                }
                else
                {
                    sb.AppendLine();
                }
            }

            if (Data.Alert.CqZone == true)
            {

                sb.Append("[cq zone]:");
                // A zone of zero or less counts as unknown and prints only the label.
                if (Data.CqZone > 0)
                {
                    sb.AppendLine(" (" + Data.CqZone.ToString() + ")");
                }
                else
                {
                    sb.AppendLine();
                }

            }

            if (Data.Alert.Grid == true)
            {

                sb.Append("[grid]:");
                if (Data.Grid != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Grid + ")");
                }
                else
                {
                    sb.AppendLine();
                }
            }

            if (Data.Alert.Prefix == true)
            {

                sb.Append("[prefix]:");
                if (Data.Prefix != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Prefix + ")");
                }
                else
                {
                    sb.AppendLine();
                }

            }

            if (Data.Alert.Marathon == true)
            {

                sb.Append("[marathon]:");
                if (Data.Marathon != string.Empty)
                {
                    sb.AppendLine(" (" + Data.Marathon + ")");
                }
                else
                {
                    sb.AppendLine();
                }

            }

        }
        private void ToolTipInitB4(StringBuilder sb)
        {

            // The B4 section is written only when IsB4 is set; otherwise nothing at all is
            // appended.
            string date = Data.B4Date;

            if (Data.IsB4 == true)
            {
                sb.Append("B4 Worked: ");
                if (date != string.Empty)
                {
                    sb.AppendLine(date);
                }
                else
                {
                    // A missing date prints a placeholder rather than leaving the line empty.
                    sb.AppendLine("[date not found]");
                }

                // A blank line separates this section from the next.
                sb.AppendLine();

            }

        }

        private void ToolTipInitDistanceLP(StringBuilder sb)
        {

            // long path

            string distanceLp = Data.DistanceLP;

            // Long-path distance and bearing each print only when present.
            if (distanceLp != string.Empty)
            {
                sb.Append("LP Dist: ").AppendLine(distanceLp);
            }

            string bearingLp = Data.BearingLP;

            if (bearingLp != string.Empty)
            {
                sb.Append("LP Dir: ").AppendLine(bearingLp);
            }

            // A blank separator follows only if at least one long-path line was written; the
            // single bar evaluates both sides but gives the same result as a logical or.
            if (distanceLp != string.Empty | bearingLp != string.Empty)
            {
                sb.AppendLine();
            }

        }
        private void ToolTipInitDistanceSP(StringBuilder sb)
        {

            // short path

            string distanceSp = Data.DistanceSP;

            if (distanceSp != string.Empty)
            {
                sb.Append("SP Dist: ").AppendLine(distanceSp);
            }

            string bearingSp = Data.BearingSP;

            if (bearingSp != string.Empty)
            {
                sb.Append("SP Dir: ").AppendLine(bearingSp);
            }

            // The short-path section skips its separator when the long-path section is enabled, so
            // both sections form one block closed by the long-path blank line. If that section
            // writes nothing, no blank line follows the short-path lines.
            if (ToolTip.ShowDistanceLP == false)
            {
                if ((distanceSp != string.Empty) | (bearingSp != string.Empty))
                {
                    sb.AppendLine();
                }
            }

        }

        /// <summary>
        /// Writes each location field that has a value; zones print only when above zero.
        /// </summary>
        private void ToolTipInitLocation(StringBuilder sb)
        {

            string country = Data.Country;

            if (country != string.Empty)
            {
                sb.Append("Country: ").AppendLine(country);
            }

            string stateCode = Data.StateCode;
            string stateName = Data.StateName;

            if (stateCode != string.Empty)
            {
                sb.Append("State: ").Append(stateCode);
                if (stateName != string.Empty)
                {
                    sb.AppendLine(" — " + stateName);
                }
                else
                {
                    sb.AppendLine();
                }
            }

            var holdCounty = Data.County;

            if (holdCounty != string.Empty) {
                sb.Append("County: ").AppendLine(holdCounty);
            }

            var continent = Data.Continent;

            if (continent != string.Empty)
            {
                sb.Append("Continent: ").AppendLine(continent);
            }

            int cqZone = Data.CqZone;
            if (cqZone > 0)
            {
                sb.Append("Cq: ").AppendLine(cqZone.ToString());
            }

            int ituZone = Data.ItuZone;
            if (ituZone > 0)
            {
                sb.Append("ITU:").AppendLine(ituZone.ToString());
            }

            // The blank line is written even when no location field was present.
            sb.AppendLine();

        }

        private void ToolTipInitQsl(StringBuilder sb)
        {



            string lotwDate = Data.LotwDate;

            // The LotW line appears only when IsLotw is set, with its date in parentheses when one
            // is known.
            if (Data.IsLotw == true)
            {
                sb.Append("LOTW l");

                if (lotwDate != string.Empty)
                {
                    sb.Append(" (").Append(lotwDate).AppendLine(")");
                }
                else
                {
                    sb.AppendLine();
                }
            }


            if (Data.IsEqsl == true)
            {
                sb.AppendLine("EQSL/QSL");
            }

            // The blank separator is written whether or not any QSL line was added.
            sb.AppendLine();

        }

        /// <summary>
        /// Initializes tooltip title based
        /// on settings value(s).
        /// </summary>
        private void ToolTipInitTitle()
        {


            // An empty callsign gives an empty title; otherwise the callsign is followed by signal
            // and mode in brackets.
            StringBuilder sb = new StringBuilder();

            string callsign = Data.Callsign;

            if (callsign != string.Empty)
            {

                sb.Append(callsign);

                string signal = Data.Signal;
                string mode = Data.Mode;

                if (signal != string.Empty)
                {

                    // With a signal, signal "-05" and mode "CW" give "<callsign> [-05 f CW]".
                    sb.Append(" [").Append(signal).Append(" f");
                    sb.Append(' ').Append(mode);
                    sb.Append(']');


                }
                else
                {
                    // Without a signal only the mode is bracketed, and an empty mode gives
                    // "<callsign> []".
                    sb.Append(" [").Append(mode).Append(']');
                }

            }

            ToolTip.Title = sb.ToString();

        }

        #region Control Events

        /// <summary>
        /// Runs on each FlashTimer tick, alternating every colored part between the saved callsign
        /// colors and the same pair swapped.
        /// </summary>
        private void Tile_Timer(System.Object sender, EventArgs e)
        {
            
            Color backColor;
            Color foreColor;

            // With saved colors back A and foreground B, one phase paints back A with foreground B
            // and the next paints back B with foreground A.
            if (flashShowsOriginal == true)
            {

                backColor = ColorState.CallsignBackColor;
                foreColor = ColorState.CallsignForeColor;

            }
            else
            {

                backColor = ColorState.CallsignForeColor;
                foreColor = ColorState.CallsignBackColor;

            }

            // Tile.Color is set too, so the background flashes even with MatchColors off.
            Tile.Color = backColor;

            TextCallsign.ForeColor = foreColor;
            TextCallsign.BackColor = backColor;

            TextCountry.ForeColor = foreColor;
            TextCountry.BackColor = backColor;

            TextStatus.BackColor = backColor;
            TextStatus.ForeColor = foreColor;

            TextMode.BackColor = backColor;
            TextMode.ForeColor = foreColor;

            TextState.BackColor = backColor;
            TextState.ForeColor = foreColor;

            TextSignal.BackColor = backColor;
            TextSignal.ForeColor = foreColor;

            TextB4.BackColor = backColor;
            TextB4.ForeColor = foreColor;

            // Every item gets the same pair, whatever its own saved colors were; those return only
            // when flashing stops.
            Level.BackColor = backColor;
            Level.ForeColor = foreColor;

            // The border and all flags take the foreground of the current phase.
            Border.Color = foreColor;

            FlagLotw.Color = foreColor;
            FlagEqsl.Color = foreColor;
            FlagB4.Color = foreColor;
            FlagCq.Color = foreColor;
            FlagTxtMsg.Color = foreColor;

            // Flipped after all assignments so the next tick shows the other phase.
            flashShowsOriginal = !flashShowsOriginal;

        }

        private void ToolTip_OnToolTipPropChanged(ToolTipChange e) {

            if (Enabled == false) { return; }
			
			// Settings are copied only when there is tooltip text; blank text leaves
			// MasterToolTip's earlier icon, title, delays and styles in place.
			if (!string.IsNullOrWhiteSpace(ToolTip.Text)) {

                MasterToolTip.ToolTipIcon = ToolTip.Icon;
				
				// Without an icon the title gets " Info" appended, so "<callsign> [CW]" becomes
				// "<callsign> [CW] Info".
				if (ToolTip.Icon == ToolTipIcon.None) { 
					MasterToolTip.ToolTipTitle = ToolTip.Title + " Info";
				} else {
					MasterToolTip.ToolTipTitle = ToolTip.Title;
				}
				
				MasterToolTip.AutoPopDelay = ToolTip.AutoPopDelay;
                MasterToolTip.InitialDelay = ToolTip.InitialDelay;
                MasterToolTip.ReshowDelay = ToolTip.ReshowDelay;

                MasterToolTip.IsBalloon = ToolTip.IsBalloon;
                MasterToolTip.ShowAlways = ToolTip.ShowAlways;
                MasterToolTip.UseAnimation = ToolTip.UseAnimation;
                MasterToolTip.UseFading = ToolTip.UseFading;

            }

            // ToolTip.Enabled decides what is attached; a disabled tooltip attaches an empty
            // string, which shows no tooltip.
            if (ToolTip.Enabled == true) {
                MasterToolTip.SetToolTip(this, ToolTip.Text);
            } else {
                MasterToolTip.SetToolTip(this, string.Empty);
            }

        }



        #endregion

        #region Render Values

        /// <summary>
        /// Starts or stops the flash: a start saves every color, a stop writes them all back.
        /// </summary>
        private void Flash_OnFlashPropsChanged(FlashChange e)
        {
            if (Enabled == false) { return; }
            // A start while the timer already runs is ignored, so ColorState is never overwritten
            // with the swapped colors of a running flash, which a later stop would otherwise
            // restore.
            if ((Flash.Enabled == true) && (FlashTimer.Enabled == true)) { return; }
            // A stop is ignored until a start has saved the colors, so there is something to restore.
            if ((Flash.Enabled == false) && (_FlashColorsSaved == false)) { return; }
            
            // The timer follows Flash.Enabled; this method does not reset flashShowsOriginal, so a
            // new flash begins with whichever phase follows where the last one stopped.
            FlashTimer.Enabled = Flash.Enabled;
            // Windows Forms Timer rejects intervals below 1 with ArgumentOutOfRangeException, so
            // Flash.Interval must be at least 1.
            FlashTimer.Interval = Flash.Interval;

            if (Flash.Enabled == true)
            {

                // Every color the timer changes is saved, so the stop branch can return each item
                // to its own color.
                ColorState.BackColor = Tile.Color;

                ColorState.CallsignBackColor = TextCallsign.BackColor;
                ColorState.CallsignForeColor = TextCallsign.ForeColor;

                ColorState.CountryBackColor = TextCountry.BackColor;
                ColorState.CountryForeColor = TextCountry.ForeColor;

                ColorState.StatusBackColor = TextStatus.BackColor;
                ColorState.StatusForeColor = TextStatus.ForeColor;

                ColorState.ModeBackColor = TextMode.BackColor;
                ColorState.ModeForeColor = TextMode.ForeColor;

                ColorState.StateBackColor = TextState.BackColor;
                ColorState.StateForeColor = TextState.ForeColor;

                ColorState.SignalBackColor = TextSignal.BackColor;
                ColorState.SignalForeColor = TextSignal.ForeColor;

                ColorState.B4BackColor = TextB4.BackColor;
                ColorState.B4ForeColor = TextB4.ForeColor;

                ColorState.LevelBackColor = Level.BackColor;
                ColorState.LevelForeColor = Level.ForeColor;

                ColorState.BorderColor = Border.Color;

                ColorState.FlagLotwColor = FlagLotw.Color;
                ColorState.FlagEqslColor = FlagEqsl.Color;
                ColorState.FlagCqColor = FlagCq.Color;
                ColorState.FlagB4Color = FlagB4.Color;
                ColorState.FlagTxtMsgColor = FlagTxtMsg.Color;
                // Marks the saved colors as valid for the next stop.
                _FlashColorsSaved = true;

            }
            else
            {

                // Writes back each saved color, undoing the shared pair that Tile_Timer applied to
                // every item.
                Tile.Color = ColorState.BackColor;

                TextCallsign.BackColor = ColorState.CallsignBackColor;
                TextCallsign.ForeColor = ColorState.CallsignForeColor;

                TextCountry.BackColor = ColorState.CountryBackColor;
                TextCountry.ForeColor = ColorState.CountryForeColor;

                TextStatus.BackColor = ColorState.StatusBackColor;
                TextStatus.ForeColor = ColorState.StatusForeColor;

                TextMode.BackColor = ColorState.ModeBackColor;
                TextMode.ForeColor = ColorState.ModeForeColor;

                TextState.BackColor = ColorState.StateBackColor;
                TextState.ForeColor = ColorState.StateForeColor;

                TextSignal.BackColor = ColorState.SignalBackColor;
                TextSignal.ForeColor = ColorState.SignalForeColor;

                TextB4.BackColor = ColorState.B4BackColor;
                TextB4.ForeColor = ColorState.B4ForeColor;

                Level.BackColor = ColorState.LevelBackColor;
                Level.ForeColor = ColorState.LevelForeColor;

                Border.Color = ColorState.BorderColor;

                FlagLotw.Color = ColorState.FlagLotwColor;
                FlagEqsl.Color = ColorState.FlagEqslColor;
                FlagB4.Color = ColorState.FlagB4Color;
                FlagCq.Color = ColorState.FlagCqColor;
                FlagTxtMsg.Color = ColorState.FlagTxtMsgColor;
                // Cleared so a further stop without a new start does nothing.
                _FlashColorsSaved = false;

            }

        }


        #endregion



        #region Draw Polygon Objects


        /// <summary>
        /// Calculates and returns array of points used to draw shape
        /// object centered inside containing rectangle: a simple polygon
        /// when rank is 1, otherwise a star.
        /// </summary>
        /// <param name="startAngle">Angle of the first point in radians.</param>
        /// <param name="sides">Number of sides or star points.</param>
        /// <param name="rank">1 for a simple polygon, otherwise star rank.</param>
        /// <param name="flagRect">Containing rectangle.</param>
        /// <returns>Array of points in rectangular coordinates.</returns>
        private PointF[] DetermineShapePoints(double startAngle, int sides, int rank, Rectangle flagRect)
        {


            // Points lie on the ellipse inscribed in flagRect, so a non-square rectangle stretches
            // the shape along its longer side.
            double theta;
            PointF[] pts;
            int i;
            double dTheta;

            // 1/2 Width and Height of flag drawing area
            var flagWidth2 = flagRect.Width / 2F;
            // Half sizes act as the ellipse radii along x and y.
            var flagHeight2 = flagRect.Height / 2F;

            // Center of the rectangle; every point is measured from here.
            var px = flagRect.X + flagWidth2;
            var py = flagRect.Y + flagHeight2;

            // Rank 1 gives a plain polygon with one point per side.
            if (rank == 1)
            {


                // Simple Shape

                pts = new PointF[sides];

                theta = startAngle;
                // Equal angular steps: five sides step 72 degrees from startAngle.
                dTheta = 2 * Math.PI / sides;

                // Iterate through each side
                for (i = 0; i < sides; i++)
                {

                    // Each point is the center plus the radii scaled by cosine and sine of the
                    // current angle.
                    pts[i] = new PointF(
                        (float)(px + flagWidth2 * Math.Cos(theta)),
                        (float)(py + flagHeight2 * Math.Sin(theta)));

                    theta += dTheta;
                }

                return pts;
            }
            else
            {


                // Complex Shape

                // Points consists of an inner set of points
                // and an outer set, alternating.

                var ri = CosBasedOnSize(sides, rank);      // inner point radius factor

                // Stars need an outer and an inner point per side, alternating in the array.
                pts = new PointF[2 * sides];
                theta = startAngle;
                // Half a side's angle per step, so inner points fall midway between outer points;
                // with five points and startAngle minus 90 degrees, outer points sit at -90, -18,
                // 54, 126 and 198 degrees and inner points 36 degrees after each.
                dTheta = Math.PI / sides;   // turn value: 360 / sides / 2

                // Iterate through each side and calculate
                // outer and inner points side-by-side

                for (i = 0; i < sides; i++)
                {

                    // Outer Point
                    pts[2 * i] = new PointF(
                        (float)(px + flagWidth2 * Math.Cos(theta)),
                        (float)(py + flagHeight2 * Math.Sin(theta)));

                    // The step between outer and inner point; a second step after the inner point
                    // reaches the next outer point.
                    theta += dTheta;

                    // Inner Point
                    pts[2 * i + 1] = new PointF(
                        (float)(px + flagWidth2 * Math.Cos(theta) * ri),
                        (float)(py + flagHeight2 * Math.Sin(theta) * ri));

                    // After outer and inner points are calculated
                    // calculate theta for next set of points
                    theta += dTheta;


                } // i

                return pts;

            } // rank



        }

        /// <summary>
        /// Adds the shape of the given flag type to an existing graphics path.
        /// </summary>
        private void AddFlagShape(ref GraphicsPath gp, Rectangle flagRect, FlagType flag)
        {

            // Adds the shape for the given flag type to a path the caller supplies, using the same
            // geometry as DrawFlag.
            int l = flagRect.X;
            int t = flagRect.Y;
            int vw = flagRect.Width;
            int hh = flagRect.Height;

            switch (flag)
            {
                // Right triangle filling the upper-left half: corners top-left, top-right and
                // bottom-left.
                case FlagType.FlagTopLeft:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l, t + hh) });
                    return;
                case FlagType.FlagTopRight:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l + vw, t + hh) });
                    return;
                case FlagType.FlagBotLeft:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    return;
                case FlagType.FlagBotRight:
                    gp.AddPolygon(new Point[] { new Point(l + vw, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    return;
                case FlagType.TriangleUp:
                    // Apex at the top center; vw / 2 is integer division, so a width of 9 puts the
                    // apex at l + 4.
                    gp.AddPolygon(new Point[] { new Point(l + vw / 2, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    return;
                case FlagType.TriangleDown:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l + vw / 2, t + hh) });
                    return;
                case FlagType.TriangleLeft:
                    gp.AddPolygon(new Point[] { new Point(l + vw, t), new Point(l + vw, t + hh), new Point(l, t + hh / 2) });
                    return;
                case FlagType.TriangleRight:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t + hh / 2), new Point(l, t + hh) });
                    return;
                // Ellipse filling the rectangle; a square rectangle gives a circle.
                case FlagType.Circle:
                    gp.AddEllipse(new Rectangle(l, t, vw, hh));
                    return;
                case FlagType.Star5Point:
                    // Both stars use rank 2 and start at minus 90 degrees, so the first outer
                    // point is at the top center.
                    gp.AddPolygon(DetermineShapePoints(-Math.PI / 2, 5, 2, flagRect));
                    return;
                case FlagType.Star6Point:
                    gp.AddPolygon(DetermineShapePoints(-Math.PI / 2, 6, 2, flagRect));
                    return;
                case FlagType.Rectangle:
                    gp.AddRectangle(new Rectangle(l, t, vw, hh));
                    return;
                case FlagType.Diamond:
                    // The four corners are the midpoints of the rectangle's sides, computed with
                    // integer division before they become PointF values.
                    gp.AddPolygon(new PointF[] {
                        new PointF(l + vw / 2, t),
                        new PointF(l + vw, t + hh / 2),
                        new PointF(l + vw / 2, t + hh),
                        new PointF(l, t + hh / 2) });
                    return;
                default:
                    // An unknown flag type adds nothing to the path.
                    return;
            }

        }

        /// <summary>
        /// Main entry routine to build a flag shape inside specified region based on the flag type.
        /// </summary>
        private GraphicsPath DrawFlag(Rectangle flagRect, FlagType flag)
        {

            int l, t, vw, hh;

            // A new path per call; the caller stores it in the flag's GPath for painting.
            var gp = new GraphicsPath();

            l = flagRect.X;
            t = flagRect.Y;
            vw = flagRect.Width;
            hh = flagRect.Height;

            // An unknown flag type leaves the path empty, which FillPath draws as nothing.
            switch (flag)
            {
                
                case FlagType.FlagTopLeft:
                    // Same corners as in AddFlagShape: the upper-left half of the rectangle.
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l, t + hh) });
                    break;
                case FlagType.FlagTopRight:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l + vw, t + hh) });
                    break;
                case FlagType.FlagBotLeft:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    break;
                case FlagType.FlagBotRight:
                    gp.AddPolygon(new Point[] { new Point(l + vw, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    break;
                case FlagType.TriangleUp:
                    gp.AddPolygon(new Point[] { new Point(l + vw / 2, t), new Point(l + vw, t + hh), new Point(l, t + hh) });
                    break;
                case FlagType.TriangleDown:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t), new Point(l + vw / 2, t + hh) });
                    break;
                case FlagType.TriangleLeft:
                    // Apex at the left middle with the base along the right edge.
                    gp.AddPolygon(new Point[] { new Point(l + vw, t), new Point(l + vw, t + hh), new Point(l, t + hh / 2) });
                    break;
                case FlagType.TriangleRight:
                    gp.AddPolygon(new Point[] { new Point(l, t), new Point(l + vw, t + hh / 2), new Point(l, t + hh) });
                    break;
                case FlagType.Circle:
                    // Ellipse inscribed in the flag rectangle.
                    gp.AddEllipse(new Rectangle(l, t, vw, hh));
                    break;
                case FlagType.Star5Point:
                    gp.AddPolygon(DetermineShapePoints(-Math.PI / 2, 5, 2, flagRect));
                    break;
                case FlagType.Star6Point:
                    gp.AddPolygon(DetermineShapePoints(-Math.PI / 2, 6, 2, flagRect));
                    break;
                case FlagType.Rectangle:
                    gp.AddRectangle(new Rectangle(l, t, vw, hh));
                    break;
                case FlagType.Diamond:
                    gp.AddPolygon(new PointF[] {
                        new PointF(l + vw / 2, t),
                        new PointF(l + vw, t + hh / 2),
                        new PointF(l + vw / 2, t + hh),
                        new PointF(l, t + hh / 2) });
                    break;

            }

            return gp;


        }

        /// <summary>
        /// Calculates the rectangle where a flag is to be located.
        /// </summary>
        /// <param name="containerSize">Container area.</param>
        /// <param name="containerOffset">Container offsets.</param>
        /// <param name="contentPadding">Content padding.</param>
        /// <param name="position">Position within container.</param>
        /// <param name="contentSize">Content Size.</param>
        /// <returns>Rectangle parameter where content is to be located.</returns>
        private Rectangle DetermineRect(Size containerSize, Padding containerOffset, 
            Padding contentPadding, FlagPosition position, Size contentSize)
        {


            Rectangle holdRect;
            // Defaults for any position not listed below: the top-left corner of the offsets,
            // without padding.
            int posX = containerOffset.Left;
            int posY = containerOffset.Top;
            int height;
            int width = contentSize.Width;
            height = contentSize.Height;

            switch (position)
            {
                
                case FlagPosition.TopLeft:
                    // Corner positions add the offset and padding on the near side; on the far
                    // side they subtract the flag size as well.
                    posX = containerOffset.Left + contentPadding.Left;
                    posY = containerOffset.Top + contentPadding.Top;
                    break;
                case FlagPosition.TopRight:
                    // Container width 149, flag width 8, right offset 4 and right padding 1 give x
                    // 149 - 8 - 4 - 1 = 136.
                    posX = containerSize.Width - width - containerOffset.Right - contentPadding.Right;
                    posY = containerOffset.Top + contentPadding.Top;
                    break;

                case FlagPosition.BottomLeft:
                    posX = containerOffset.Left + contentPadding.Left;
                    posY = containerSize.Height - height - containerOffset.Bottom - contentPadding.Bottom;
                    break;

                case FlagPosition.BottomRight:
                    posX = containerSize.Width - width - containerOffset.Right - contentPadding.Right;
                    posY = containerSize.Height - height - containerOffset.Bottom - contentPadding.Bottom;
                    break;

                case FlagPosition.SideLeft:
                    posX = containerOffset.Left + contentPadding.Left;
                    // Side positions center vertically over the whole container height, ignoring
                    // offsets and padding; height 43 and flag height 8 give y 17.
                    posY = (containerSize.Height - height) / 2;
                    break;

                case FlagPosition.SideRight:
                    posX = containerSize.Width - width - containerOffset.Right - contentPadding.Right;
                    posY = (containerSize.Height - height) / 2;
                    break;

                case FlagPosition.CallsignHead:

                    // next to call, centered with call text

                    // left is left minus width minus margin
                    holdRect = TextCallsign.TextRectangle;
                    // Head places the flag left of the text with the right padding and one extra
                    // pixel between; text left 30, flag width 8 and padding 2 give x 30 - 8 - 2 -
                    // 1 = 19.
                    posX = holdRect.Left - width - contentPadding.Right - 1;

                    // vertical center must count for font size and flag size                          
                    // This vertically centers the flag on the text line. For example, text top 10
                    // and height 16 with a flag height 8 gives 10 + 8 - 4 = 14.
                    posY = holdRect.Top + holdRect.Height / 2 - height / 2;
                    break;

                case FlagPosition.CallsignTail:

                    // next to call, centered with call text

                    // left is right edge plus margin
                    holdRect = TextCallsign.TextRectangle;
                    // Tail places the flag right of the text; text left 30, width 50 and left
                    // padding 2 give x 30 + 50 + 2 + 1 = 83.
                    posX = holdRect.Left + holdRect.Width + contentPadding.Left + 1;

                    // vertical center must count for font size and flag size                          
                    posY = holdRect.Top + holdRect.Height / 2 - height / 2;


                    break;

                case FlagPosition.CountryHead:

                    // next to country, centered with country text

                    // left is left minus width minus margin
                    holdRect = TextCountry.TextRectangle;
                    // Country anchors use the same arithmetic against TextCountry.TextRectangle.
                    posX = holdRect.Left - width - contentPadding.Right - 1;

                    // vertical center must count for font size and flag size                          
                    posY = holdRect.Top + holdRect.Height / 2 - height / 2;

                    break;

                case FlagPosition.CountryTail:

                    // next to country, centered with country text

                    // left is right edge plus margin
                    holdRect = TextCountry.TextRectangle;
                    posX = holdRect.Left + holdRect.Width + contentPadding.Left + 1;

                    // vertical center must count for font size and flag size                        
                    posY = holdRect.Top + holdRect.Height / 2 - height / 2;


                    break;

            }
            

            // The rectangle keeps the flag's own size; padding only shifts its position and never
            // enlarges it.
            return new Rectangle(new Point(posX, posY), contentSize);

        }

        #endregion
        #endregion
    }
}
