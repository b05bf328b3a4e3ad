/*
 * Hands out one DriveViewViewModel through Instance, created on first read and reused by every
 * later read.
 */
namespace ROBOTOOLS.View_Models
{
    public class DriveViewViewModel : ViewModelBase
    {
        private static volatile DriveViewViewModel instance;
        private static readonly object lockObj = new object();

        public static DriveViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // A thread that waited on the lock finds the instance already set here and
                        // builds no second one.
                        if (instance == null)
                        {
                            instance = new DriveViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
