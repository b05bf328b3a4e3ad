/*
 * Keeps a single lazily built instance of this view model behind Instance, with no members beyond
 * ViewModelBase.
 */
namespace ROBOTOOLS
{
    public class DataHistorySystemViewViewModel : ViewModelBase
    {
        private static volatile DataHistorySystemViewViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistorySystemViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // A thread that waited on the lock finds the object already made here and
                        // skips creating another.
                        if (instance == null)
                        {
                            instance = new DataHistorySystemViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
