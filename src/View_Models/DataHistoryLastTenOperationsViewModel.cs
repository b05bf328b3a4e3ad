/*
 * Provides one DataHistoryLastTenOperationsViewModel through Instance, built lazily the first time
 * it is read and shared by every caller after.
 */
namespace ROBOTOOLS.View_Models
{
    public class DataHistoryLastTenOperationsViewModel : ViewModelBase
    {
        /// <summary>
        /// volatile so a thread that skips the lock still sees the finished object, not one under
        /// construction.
        /// </summary>
        private static volatile DataHistoryLastTenOperationsViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryLastTenOperationsViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistoryLastTenOperationsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
