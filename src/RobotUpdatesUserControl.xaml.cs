/*
 * Code-behind that loads its XAML layout, then binds it to the shared RobotUpdatesViewModel
 * singleton.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class RobotUpdatesUserControl : UserControl
    {
        public RobotUpdatesUserControl()
        {
            InitializeComponent();

            DataContext = RobotUpdatesViewModel.Instance;
        }
    }
}
