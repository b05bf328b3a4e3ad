/*
 * Loads the front wheel XAML, then binds it to the static Instance member of FrontWheelViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class FrontWheelUserControl : UserControl
    {
        public FrontWheelUserControl()
        {
            InitializeComponent();
            this.DataContext = FrontWheelViewModel.Instance;
        }
    }
}
