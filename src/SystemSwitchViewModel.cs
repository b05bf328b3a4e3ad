/*
 * Keeps one SystemSwitchViewModel that Instance builds on first read and returns afterwards; the
 * rest comes from ViewModelBase.
 */
namespace ROBOTOOLS
{
    public class SystemSwitchViewModel : ViewModelBase
    {
        private static volatile SystemSwitchViewModel instance;
        private static readonly object lockObj = new object();

        public static SystemSwitchViewModel Instance
        {
            get
            {
                // The unlocked check skips locking once built; the check inside stops a waiting
                // thread from building a second.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new SystemSwitchViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
