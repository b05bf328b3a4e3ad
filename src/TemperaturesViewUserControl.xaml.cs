/*
 * Builds the temperatures control from its XAML, then sets its data context to the view model's
 * static Instance member.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for TemperaturesViewUserControl.xaml
    /// </summary>
    public partial class TemperaturesViewUserControl : UserControl
    {
        public TemperaturesViewUserControl()
        {
            InitializeComponent();
            DataContext = TemperaturesViewViewModel.Instance;
        }
    }
}
