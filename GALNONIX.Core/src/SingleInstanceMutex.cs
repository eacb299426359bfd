/*
 * Detects another running copy of the program through a system-wide named mutex that this object
 * creates and owns from construction until Close or Dispose.
 */
using System;
using System.Reflection;
using System.Threading;

namespace GALNONIX.Core
{
    public class SingleInstanceMutex: IDisposable
    {
        private bool _isRunning;
        private Mutex _mutex;
        private bool _disposed;

        public SingleInstanceMutex()
        {
            // The name is the calling assembly's full name, including its version, and _isRunning
            // receives true only when this call created the mutex.
            _mutex = new Mutex(true, Assembly.GetCallingAssembly().FullName, out _isRunning);
        }

        public bool IsOtherInstanceRunning
        {
            get { return !_isRunning; }
        }

        public void Close()
        {
            ThrowIfDisposed();
            _mutex.Close();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Close must run before _disposed is set, since its ThrowIfDisposed check would
                // otherwise throw; a second Dispose does nothing.
                if (disposing)
                {
                    // dispose managed resources
                    Close();
                }
                // Flag implementing disposed state for repeat use.
                _disposed = true;
            }
        }

        public void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}
