/*
 * Loads the remote robotool XAML, then binds it to the static Instance member of
 * RemoteRobotoolViewModel.
 */
using ROBOTOOLS.View_Models;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
	public partial class RemoteRobotoolUserControl : UserControl
	{
        public RemoteRobotoolUserControl()
        {
            InitializeComponent();
            this.DataContext = RemoteRobotoolViewModel.Instance;
        }
	}
}
