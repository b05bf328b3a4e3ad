/*
 * Builds the wire view control from its XAML and binds it to its view model's static Instance.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for WireViewUserControl.xaml
    /// </summary>
    public partial class WireViewUserControl : UserControl
    {
        public WireViewUserControl()
        {
            InitializeComponent();
            DataContext = WireViewViewModel.Instance;
        }
    }
}
