/*
 * Holds the one DataHistoryDashboardViewModel that Instance creates on first read, sharing
 * ViewModelBase's notification and link state.
 */
namespace ROBOTOOLS.View_Models
{
    public class DataHistoryDashboardViewModel : ViewModelBase
    {
        private static volatile DataHistoryDashboardViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryDashboardViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Rechecked under the lock so two threads that both saw null still produce
                        // a single instance.
                        if (instance == null)
                        {
                            instance = new DataHistoryDashboardViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
