/*
 * Gives the program a single instance of this view model, made on the first read of Instance and
 * reused after that.
 */
namespace ROBOTOOLS
{
    public class DataHistoryOperationSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile, so a thread reading without the lock sees the reference only after the
        /// constructor has finished.
        /// </summary>
        private static volatile DataHistoryOperationSelectionViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryOperationSelectionViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistoryOperationSelectionViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
