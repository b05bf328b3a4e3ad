/*
 * Keeps one LiftViewViewModel, created by Instance the first time it is read and reused
 * afterwards.
 */
namespace ROBOTOOLS.View_Models
{
    public class LiftViewViewModel : ViewModelBase
    {
        private static volatile LiftViewViewModel instance;
        private static readonly object lockObj = new object();

        public static LiftViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Rechecked under the lock so a thread that waited does not replace an
                        // instance already built.
                        if (instance == null)
                        {
                            instance = new LiftViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
