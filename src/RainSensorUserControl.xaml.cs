/*
 * Loads the rain sensor XAML, then binds it to the static Instance member of RainSensorViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class RainSensorUserControl : UserControl
    {
        public RainSensorUserControl()
        {
            InitializeComponent();
            this.DataContext = RainSensorViewModel.Instance;
        }
    }
}
