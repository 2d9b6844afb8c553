/*
 * Declares the callback signature for handlers given a RemoteObject result.
 */
namespace BRILELIN.Framework
{
    internal delegate void ResultNotifyEventHandler(RemoteObject resultData);
}
