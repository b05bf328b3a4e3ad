/*
 * Supplies a single shared instance of this view model, made by Instance on its first read.
 */
namespace ROBOTOOLS
{
    public class FeedbackViewModel : ViewModelBase
    {
        private static volatile FeedbackViewModel instance;
        private static readonly object lockObj = new object();

        public static FeedbackViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    // Only one thread at a time may enter, so the creation below runs once.
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new FeedbackViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
