/*
 * Keeps one TabControlViewModel, made lazily by Instance on first read and returned on every later
 * read.
 */
namespace ROBOTOOLS
{
    public class TabControlViewModel : ViewModelBase
    {
        private static volatile TabControlViewModel instance;
        private static readonly object lockObj = new object();

        public static TabControlViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Rechecked under the lock because another thread may have built the
                        // instance while this one waited.
                        if (instance == null)
                        {
                            instance = new TabControlViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
