/*
 * Gives every caller one lazily built RemoteControlViewModel through Instance, using
 * double-checked locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class RemoteControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile lets a thread that skips the lock still see the instance that another thread
        /// has just stored.
        /// </summary>
        private static volatile RemoteControlViewModel instance;
        private static readonly object lockObj = new object();

        public static RemoteControlViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RemoteControlViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
