using System;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// Enabled starts or stops the tile's flashing. Interval, the time between swaps in
    /// milliseconds, is read when flashing starts and raises nothing.
    /// </summary>
    public class FlashProps : PropsBase
    {
        private bool _Enabled;

        public event Action<FlashChange> FlashPropsChanged;

        public bool Enabled { get { return _Enabled; } set { Set(ref _Enabled, value); } }

        public int Interval { get; set; } = 750;

        protected override void OnChanged(string property)
        {
            FlashPropsChanged?.Invoke((FlashChange)Enum.Parse(typeof(FlashChange), property));
        }
    }
}
