/*
 * Process-wide singleton that forwards RemoteObject data to a single static observer. Attach
 * stores the observer and replaces any earlier one; setting NotifyData passes the value straight
 * to Observer.Notify.
 */
namespace BRILELIN.Framework
{
    using BRILELIN.Framework.Driver;
    using System.Windows.Forms;

    internal class RemoteCache
    {
        private static RemoteCache myInstance = null;
        public static IRemoteObserver Observer = null;

        private RemoteCache()
        {
        }

        public static void Attach(IRemoteObserver observer)
        {
            Observer = observer;
        }

        public static RemoteCache GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new RemoteCache();
            }
            return myInstance;
        }

        public RemoteObject NotifyData
        {
            set
            {
                // Attach must run first; with no observer attached, this line throws a
                // NullReferenceException.
                Observer.Notify(value);
            }
        }
    }
}
