/*
 * Loads the dashboard history XAML and binds it to the static Instance member of its view model.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class DataHistoryDashboardUserControl : UserControl
    {
        public DataHistoryDashboardUserControl()
        {
            InitializeComponent();
            this.DataContext = DataHistoryDashboardViewModel.Instance;
        }
    }
}
