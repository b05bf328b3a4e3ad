/*
 * Gives every caller one lazily built LogAnalizerViewModel through Instance, using double-checked
 * locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class LogAnalizerViewModel : ViewModelBase
    {
        private static volatile LogAnalizerViewModel instance;
        private static readonly object lockObj = new object();

        public static LogAnalizerViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Checked again under the lock, because another thread may have built the
                        // instance while this one waited for it.
                        if (instance == null)
                        {
                            instance = new LogAnalizerViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
