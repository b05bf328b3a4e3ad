/*
 * Gives every caller one lazily built RainSensorViewModel through Instance, using double-checked
 * locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class RainSensorViewModel : ViewModelBase
    {
        private static volatile RainSensorViewModel instance;
        private static readonly object lockObj = new object();

        public static RainSensorViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // The second check, inside the lock, keeps two threads that both saw null
                        // from each building an instance.
                        if (instance == null)
                        {
                            instance = new RainSensorViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
