/*
 * Offers one shared instance of this view model, created on the first read of Instance and
 * returned on every later read.
 */
namespace ROBOTOOLS
{
    public class DataHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile, so the lock-free read below never sees a half-built object.
        /// </summary>
        private static volatile DataHistoryViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistoryViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
