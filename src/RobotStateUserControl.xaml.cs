/*
 * Code-behind that loads its XAML layout and gives each control instance its own new
 * RobotStateViewModel.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class RobotStateUserControl : UserControl
    {
        public RobotStateUserControl()
        {
            InitializeComponent();

            DataContext = new RobotStateViewModel();
        }
    }
}
