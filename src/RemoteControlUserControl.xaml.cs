/*
 * Loads the remote control XAML, then binds it to the static Instance member of its
 * RemoteControlViewModel.
 */
using ROBOTOOLS.View_Models;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class RemoteControlUserControl : UserControl
    {
        public RemoteControlUserControl()
        {
            InitializeComponent();
            this.DataContext = RemoteControlViewModel.Instance;
        }
    }
}
