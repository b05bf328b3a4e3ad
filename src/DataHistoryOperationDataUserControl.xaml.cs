using ROBOTOOLS.Models;
using Server;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for DataHistoryOperationDataUserControl.xaml
    /// </summary>
    public partial class DataHistoryOperationDataUserControl : UserControl
    {
        /// <summary>
        /// Every instance of this control shares one view model, so creating a new control does not
        /// reset what it shows.
        /// </summary>
        public DataHistoryOperationDataUserControl()
        {
            InitializeComponent();
            DataContext = DataHistoryOperationDataViewModel.Instance; //binds the DataContext of DataHistoryOperationDataUserControl to DataHistoryOperationDataViewModel
        }
    }
}
