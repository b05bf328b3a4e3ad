/*
 * Provides a single instance of this view model through Instance, built the first time it is read.
 */
namespace ROBOTOOLS
{
    public class RobotDiagnosticTestViewModel : ViewModelBase
    {
        private static volatile RobotDiagnosticTestViewModel instance;
        private static readonly object lockObj = new object();

        public static RobotDiagnosticTestViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Checked again under the lock, because another thread may have created
                        // the object while this one waited.
                        if (instance == null)
                        {
                            instance = new RobotDiagnosticTestViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
