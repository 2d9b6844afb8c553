namespace BRILELIN.Data.Model.Handler
{
    /// <summary>
    /// The namespace DriverInfo and Equipment import; it holds no handler of its own yet.
    /// </summary>
    internal static class HandlerNamespace
    {
    }
}
