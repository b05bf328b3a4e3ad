/*
 * Holds the one shared instance of this view model, which Instance creates on first read and
 * reuses afterwards.
 */
namespace ROBOTOOLS
{
    public class RobotDefaultsViewModel : ViewModelBase
    {
        private static volatile RobotDefaultsViewModel instance;
        private static readonly object lockObj = new object();

        public static RobotDefaultsViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lock keeps two threads reading at the same time from both creating an
                    // instance.
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RobotDefaultsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
