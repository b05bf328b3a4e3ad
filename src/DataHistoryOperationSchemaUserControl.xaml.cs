using ROBOTOOLS.Models;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for DataHistoryOperationSchemaUserControl.xaml
    /// </summary>
    public partial class DataHistoryOperationSchemaUserControl : UserControl
    {
        /// <summary>
        /// Unlike the sibling views, each instance gets its own model, so state is never shared
        /// between copies of this control.
        /// </summary>
        public DataHistoryOperationSchemaUserControl()
        {
            InitializeComponent();
            DataContext = new DataHistoryOperationSchemaModel(); //binds the DataContext of DataHistoryOperationSchemaUserControl to a new DataHistoryOperationSchemaModel
        }
    }
}
