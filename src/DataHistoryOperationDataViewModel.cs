/*
 * Keeps one shared instance of this view model, created on the first read of Instance; the class
 * adds nothing else to ViewModelBase.
 */
namespace ROBOTOOLS
{
    public class DataHistoryOperationDataViewModel : ViewModelBase
    {
        private static volatile DataHistoryOperationDataViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryOperationDataViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Checked again under the lock, so two threads that both saw null still
                        // create only one object.
                        if (instance == null)
                        {
                            instance = new DataHistoryOperationDataViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
