/*
 * Loads the XAML for the battery and charging history view, then binds it to the view model's
 * static Instance member.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class DataHistoryBatteryAndChargingUserControl : UserControl
    {
        public DataHistoryBatteryAndChargingUserControl()
        {
            InitializeComponent();
            this.DataContext = DataHistoryBatteryAndChargingViewModel.Instance;
        }
    }
}
