/*
 * Gives every caller one lazily built OperationLogViewModel through Instance, using double-checked
 * locking around a shared lock object.
 */
namespace ROBOTOOLS.View_Models
{
    public class OperationLogViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile makes a write from one thread visible to the unlocked check on another, so that
        /// check never sees a stale null.
        /// </summary>
        private static volatile OperationLogViewModel instance;
        private static readonly object lockObj = new object();

        public static OperationLogViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new OperationLogViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
