using System.Windows.Controls;

namespace ROBOTOOLS.Views
{
    /// <summary>
    /// Interaction logic for TestPage.xaml
    /// </summary>
    public partial class TestPage : UserControl
    {
        public TestPage()
        {
            // No DataContext is set here, so bindings inherit the hosting element's.
            InitializeComponent();
        }
    }
}
