/*
 * Keeps one FrontWheelViewModel, which Instance creates on its first read and returns on every
 * read after.
 */
namespace ROBOTOOLS.View_Models
{
    public class FrontWheelViewModel : ViewModelBase
    {
        private static volatile FrontWheelViewModel instance;
        private static readonly object lockObj = new object();

        public static FrontWheelViewModel Instance
        {
            get
            {
                // The unlocked test lets reads after creation skip the lock; the locked one
                // settles a race.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new FrontWheelViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
