/*
 * Declares one callback through which an observer receives a RemoteObject notification.
 */
namespace BRILELIN.Framework
{
    internal interface IRemoteObserver
    {
        void Notify(RemoteObject notifyData);
    }
}
