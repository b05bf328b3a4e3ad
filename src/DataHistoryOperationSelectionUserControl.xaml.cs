using ROBOTOOLS.Models;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for DataHistoryOperationSelectionUserControl.xaml
    /// </summary>
    public partial class DataHistoryOperationSelectionUserControl : UserControl
    {
        /// <summary>
        /// The view model is a singleton, so a selection made through one instance of this control
        /// is seen by all of them.
        /// </summary>
        public DataHistoryOperationSelectionUserControl()
        {
            InitializeComponent();
            DataContext = DataHistoryOperationSelectionViewModel.Instance; //binds the DataContext of DataHistoryOperationSelectionUserControl to DataHistoryOperationSelectionViewModel
        }
    }
}
