/*
 * Holds a single shared instance of this view model, created by Instance on first access.
 */
namespace ROBOTOOLS
{
    public class SdCardViewModel : ViewModelBase
    {
        private static volatile SdCardViewModel instance;
        private static readonly object lockObj = new object();

        public static SdCardViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Rechecked inside the lock, so only one object is ever created through
                        // Instance.
                        if (instance == null)
                        {
                            instance = new SdCardViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
