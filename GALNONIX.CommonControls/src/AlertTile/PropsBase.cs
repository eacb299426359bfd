using System.Runtime.CompilerServices;

namespace GALNONIX.CommonControls.AlertTile
{
    /// <summary>
    /// Common ground of the tile's property containers: a setter stores a new value and reports
    /// the change under the name of the property that was set.
    /// </summary>
    public abstract class PropsBase
    {
        protected void Set<T>(ref T field, T value, [CallerMemberName] string property = null)
        {
            if (Equals(field, value)) { return; }
            field = value;
            OnChanged(property);
        }

        protected abstract void OnChanged(string property);
    }
}
