/*
 * Code-behind that loads its XAML layout, then binds it to the shared RobotDefaultsViewModel
 * singleton.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class RobotDefaultsUserControl : UserControl
    {
        public RobotDefaultsUserControl()
        {
            InitializeComponent();

            DataContext = RobotDefaultsViewModel.Instance;
        }
    }
}
