/*
 * Gives every caller one lazily built WireViewViewModel through Instance, using double-checked
 * locking around a shared lock object.
 */
namespace ROBOTOOLS
{
    public class WireViewViewModel : ViewModelBase
    {
        private static volatile WireViewViewModel instance;
        private static readonly object lockObj = new object();

        public static WireViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Checked again under the lock, because a thread that waited may find the
                        // instance already built.
                        if (instance == null)
                        {
                            instance = new WireViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
