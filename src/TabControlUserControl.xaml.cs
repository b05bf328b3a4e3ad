/*
 * Code-behind that loads its XAML layout, then binds it to the shared TabControlViewModel
 * singleton.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class TabControlUserControl : UserControl
    {
        public TabControlUserControl()
        {
            InitializeComponent();
            DataContext = TabControlViewModel.Instance;
        }
    }
}
