/*
 * Holds one LawnOptionsViewModel that Instance builds on first read and returns on every later
 * call.
 */
namespace ROBOTOOLS.View_Models
{
    public class LawnOptionsViewModel : ViewModelBase
    {
        private static volatile LawnOptionsViewModel instance;
        private static readonly object lockObj = new object();

        public static LawnOptionsViewModel Instance
        {
            get
            {
                // Reads after creation return without locking; the inner check keeps racing first
                // reads to one instance.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new LawnOptionsViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
