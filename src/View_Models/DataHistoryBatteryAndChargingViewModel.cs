/*
 * Supplies one DataHistoryBatteryAndChargingViewModel through Instance, created on the first read
 * and returned unchanged on every later one.
 */
namespace ROBOTOOLS.View_Models
{
    public class DataHistoryBatteryAndChargingViewModel : ViewModelBase
    {
        private static volatile DataHistoryBatteryAndChargingViewModel instance;
        private static readonly object lockObj = new object();

        public static DataHistoryBatteryAndChargingViewModel Instance
        {
            get
            {
                // Once the instance exists, reads return here without taking the lock; the inner
                // check covers threads racing the first read.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new DataHistoryBatteryAndChargingViewModel();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
