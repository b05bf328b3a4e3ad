/*
 * Loads the last robot operation XAML, then binds it to the static Instance member of
 * LastRobotOperationViewModel.
 */
using ROBOTOOLS.View_Models;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class LastRobotOperationUserControl : UserControl
    {
        public LastRobotOperationUserControl()
        {
            InitializeComponent();
            this.DataContext = LastRobotOperationViewModel.Instance;
        }
    }
}
