/*
 * Code-behind that loads the XAML layout, then sets the shared SystemViewViewModel singleton as
 * the data context, so panel visibility follows the connected robot type.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for SystemViewUserControl.xaml
    /// </summary>
    public partial class SystemViewUserControl : UserControl
    {
        public SystemViewUserControl()
        {
            InitializeComponent();

            DataContext = SystemViewViewModel.Instance;
        }
    }
}
