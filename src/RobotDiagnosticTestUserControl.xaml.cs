/*
 * Code-behind that loads its XAML layout and binds it to the shared RobotDiagnosticTestViewModel
 * instance.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class RobotDiagnosticTestUserControl : UserControl
   {
        public RobotDiagnosticTestUserControl()
        {
            InitializeComponent();
            DataContext = RobotDiagnosticTestViewModel.Instance;
        }
    }
}
