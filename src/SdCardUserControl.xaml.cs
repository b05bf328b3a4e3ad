/*
 * Code-behind that loads the XAML layout, then sets the shared SdCardViewModel singleton as the
 * data context for its bindings.
 */
using System.Windows.Controls;


namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for SdCardUserControl.xaml
    /// </summary>
    public partial class SdCardUserControl : UserControl
    {
        public SdCardUserControl()
        {
            InitializeComponent();

            DataContext = SdCardViewModel.Instance;
        }
    }
}
