/*
 * Gives out one HandleViewViewModel through Instance, built the first time it is read and then
 * shared.
 */
namespace ROBOTOOLS.View_Models
{
    public class HandleViewViewModel : ViewModelBase
    {
        private static volatile HandleViewViewModel instance;
        private static readonly object lockObj = new object();

        public static HandleViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Tested again inside the lock because another thread may have assigned
                        // the instance while this one waited.
                        if (instance == null)
                        {
                            instance = new HandleViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
