namespace GALNONIX.CommonControls.AlertTile
{
    partial class AlertTile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip MasterToolTip;
        private System.Windows.Forms.Timer FlashTimer;
        private System.Windows.Forms.ContextMenuStrip TileContextMenu;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MasterToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.FlashTimer = new System.Windows.Forms.Timer(this.components);
            this.TileContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // FlashTimer
            // 
            this.FlashTimer.Interval = 750;
            this.FlashTimer.Tick += new System.EventHandler(this.Tile_Timer);
            // 
            // TileContextMenu
            // 
            this.TileContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.TileContextMenu.Name = "TileContextMenu";
            // 
            // AlertTile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Yellow;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "AlertTile";
            this.Size = new System.Drawing.Size(149, 43);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Paint);
            this.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_OnTileClick);
            this.MouseEnter += new System.EventHandler(this.Control_OnTileEnter);
            this.MouseLeave += new System.EventHandler(this.Control_OnTileLeave);
            this.Resize += new System.EventHandler(this.Control_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
