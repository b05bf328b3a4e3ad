/*
 * Code-behind that binds to the shared RobotTestsViewModel singleton before its XAML layout is
 * loaded.
 */
using System.Windows.Controls;


namespace ROBOTOOLS
{

    public partial class RobotTestsUserControl : UserControl
    {
        public RobotTestsUserControl()
        {
            DataContext = RobotTestsViewModel.Instance;
            InitializeComponent();
        }
    }
}
