/*
 * Provides one LastRobotOperationViewModel through Instance, created lazily on first read and
 * returned on every later read.
 */
namespace ROBOTOOLS.View_Models
{
    public class LastRobotOperationViewModel : ViewModelBase
    {
        /// <summary>
        /// volatile so a reader outside the lock never sees a partly constructed object through
        /// this field.
        /// </summary>
        private static volatile LastRobotOperationViewModel instance;
        private static readonly object lockObj = new object();

        public static LastRobotOperationViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new LastRobotOperationViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
