/*
 * Loads the last-ten-operations history XAML, then makes the view model's static Instance member
 * the data context for its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class DataHistoryLastTenOperationsUserControl : UserControl
    {
        public DataHistoryLastTenOperationsUserControl()
        {
            InitializeComponent();
            this.DataContext = DataHistoryLastTenOperationsViewModel.Instance;
        }
    }
}
