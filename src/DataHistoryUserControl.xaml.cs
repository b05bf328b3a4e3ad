/*
 * Code-behind that loads the XAML and binds the control to the DataHistoryViewModel singleton, so
 * each instance of this control reads and writes the same view-model state.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for DataHistoryUserControl.xaml
    /// </summary>
    public partial class DataHistoryUserControl : UserControl
    {
        public DataHistoryUserControl()
        {
            InitializeComponent();
            DataContext = DataHistoryViewModel.Instance;
        }
    }
}
