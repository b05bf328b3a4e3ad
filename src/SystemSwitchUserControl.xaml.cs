/*
 * Code-behind that loads its XAML layout, then binds it to the shared SystemSwitchViewModel
 * singleton.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class SystemSwitchUserControl : UserControl
    {
        public SystemSwitchUserControl()
        {
            InitializeComponent();

            DataContext = SystemSwitchViewModel.Instance;
        }
    }
}
