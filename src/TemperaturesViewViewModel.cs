/*
 * Gives out one TemperaturesViewViewModel through Instance, created the first time it is read and
 * reused afterwards.
 */
namespace ROBOTOOLS
{
    public class TemperaturesViewViewModel : ViewModelBase
    {
        /// <summary>
        /// volatile so a thread reading outside the lock sees the fully built object.
        /// </summary>
        private static volatile TemperaturesViewViewModel instance;
        private static readonly object lockObj = new object();

        public static TemperaturesViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new TemperaturesViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
