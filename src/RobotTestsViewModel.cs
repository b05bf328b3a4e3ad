/*
 * Keeps one shared instance of this view model, lazily created by Instance; it adds nothing to
 * ViewModelBase.
 */
namespace ROBOTOOLS
{
    public class RobotTestsViewModel : ViewModelBase
    {
        private static volatile RobotTestsViewModel instance;
        private static readonly object lockObj = new object();

        public static RobotTestsViewModel Instance
        {
            get
            {
                // After the first creation this check returns the object without locking.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RobotTestsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
