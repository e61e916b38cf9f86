/*
 * Holds a monitor on the given object from construction until Dispose, so a using block releases
 * it even when its body throws.
 */
using System;
using System.Threading;

namespace Welrevio.LANTAREL
{
  internal class Lock : IDisposable
  {
    private Object m_pObject;
    public Lock(object pObject)
    {
      m_pObject = pObject;
      Monitor.Enter(m_pObject);
    }
    private void DisposeManagedResources()
    {
      // Must run exactly once, on the thread that entered, or Monitor.Exit throws
      // SynchronizationLockException.
      Monitor.Exit(m_pObject);
    }
    #region IDisposable Support
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        DisposeManagedResources();
      }
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
