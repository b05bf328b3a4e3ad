/*
 * Code-behind that loads the XAML and binds the control to the DataHistorySystemViewViewModel
 * singleton, so each instance of this control reads and writes the same view-model state.
 */
using ROBOTOOLS.Models;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for DataHistorySystemViewUserControl.xaml
    /// </summary>
    public partial class DataHistorySystemViewUserControl : UserControl
    {
        public DataHistorySystemViewUserControl()
        {
            InitializeComponent();
            DataContext = DataHistorySystemViewViewModel.Instance;
        }
    }
}
