/*
 * Holds the one shared instance of this view model, which Instance builds on first use; nothing
 * else is added to ViewModelBase.
 */
namespace ROBOTOOLS
{
    public class DataHistoryParametersViewViewModel : ViewModelBase
    {
        private static volatile DataHistoryParametersViewViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryParametersViewViewModel Instance
        {
            get
            {
                // Once the object exists, this check returns it without taking the lock.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistoryParametersViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
