/*
 * Gives every caller one lazily built RemoteRobotoolViewModel through Instance, using
 * double-checked locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class RemoteRobotoolViewModel : ViewModelBase
    {
        private static volatile RemoteRobotoolViewModel instance;
        private static readonly object lockObj = new object();

        public static RemoteRobotoolViewModel Instance
        {
            get
            {
                // Only the first calls take the lock; once the field is set, every later call
                // returns it directly.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RemoteRobotoolViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
