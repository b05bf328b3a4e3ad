/*
 * Provides one shared instance of this view model through Instance, created the first time any
 * thread reads it.
 */
namespace ROBOTOOLS
{
    public class DataHistorySettingsViewModel : ViewModelBase
    {
        private static volatile DataHistorySettingsViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistorySettingsViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lock lets only one thread at a time reach the creating branch.
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistorySettingsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
