/*
 * Holds the one shared instance of this view model, which Instance creates when it is first read.
 */
namespace ROBOTOOLS
{
    public class ExtraFunctionViewModel : ViewModelBase
    {
        private static volatile ExtraFunctionViewModel instance;
        private static readonly object lockObj = new object();

        public static ExtraFunctionViewModel Instance
        {
            get
            {
                // This fast path avoids the lock on every read after the first creation.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new ExtraFunctionViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
