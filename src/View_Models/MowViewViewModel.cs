/*
 * Gives every caller one lazily built MowViewViewModel through Instance, using double-checked
 * locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class MowViewViewModel : ViewModelBase
    {
        private static volatile MowViewViewModel instance;
        private static readonly object lockObj = new object();

        public static MowViewViewModel Instance
        {
            get
            {
                // The unlocked check lets each call after the first return at once, without taking
                // the lock.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new MowViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
