using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace GALNONIX.Core
{
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#", Justification = "This SYNC is a MUST HAVING feature! NO NULL ARGS!")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "This SYNC is a MUST HAVING feature! NO NULL ARGS!")]
    public static class SynchronizeInvoke
    {
        /// <summary>
        /// HOW TO USE? <em>e.g.:</em>
        /// <code lang="c#" title="C# 4.0 simple inline execution wrapper!">
        /// HA.Core.SynchronizeInvoke.Invoke(scRx, () =>
        /// {
        ///     // SHOW Received Data
        ///     Helper.AddRemoveFooterItems(rtbRx, data);
        /// });
        /// </code>
        /// </summary>
        /// <param name="sync"></param>
        /// <param name="action"></param>
        public static void Invoke(ISynchronizeInvoke sync, System.Action action)
        {
            // On the owning thread the action runs immediately, avoiding a self-marshal.
            if (!sync.InvokeRequired)
            {
                action();
                return;
            }

            // Invoke blocks until the action finishes on the owning thread; exceptions from the
            // action surface to this caller.
            sync.Invoke(action, new object[0]);
        }
    }
}
