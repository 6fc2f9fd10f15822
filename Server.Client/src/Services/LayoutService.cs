namespace Server.Client.Services;

/// <summary>
/// What the layout shows around the page: a busy bar while any scope from BeginBusy is open.
/// </summary>
public class LayoutService
{
    private int _busyCount;

    public bool IsBusy => _busyCount > 0;

    public event Action? Changed;

    public IDisposable BeginBusy()
    {
        Interlocked.Increment(ref _busyCount);
        Changed?.Invoke();
        return new BusyScope(this);
    }

    private sealed class BusyScope(LayoutService layoutService) : IDisposable
    {
        private int _disposed;

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _disposed, 1) == 0)
            {
                Interlocked.Decrement(ref layoutService._busyCount);
                layoutService.Changed?.Invoke();
            }
        }
    }
}
