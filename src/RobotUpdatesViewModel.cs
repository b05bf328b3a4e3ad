/*
 * Gives the program one instance of this view model, made on the first read of Instance.
 */
namespace ROBOTOOLS
{
    public class RobotUpdatesViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile, so threads reading without the lock see the finished object.
        /// </summary>
        private static volatile RobotUpdatesViewModel instance;
        private static readonly object lockObj = new object();

        public static RobotUpdatesViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RobotUpdatesViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
