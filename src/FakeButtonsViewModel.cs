/*
 * Gives the program one shared instance of this view model through Instance, built lazily on first
 * access.
 */
namespace ROBOTOOLS
{
    public class FakeButtonsViewModel : ViewModelBase
    {
        private static volatile FakeButtonsViewModel instance;
        private static readonly object lockObj = new object();

        public static FakeButtonsViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Rechecked inside the lock, so a concurrent first read still yields only
                        // one object.
                        if (instance == null)
                        {
                            instance = new FakeButtonsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
