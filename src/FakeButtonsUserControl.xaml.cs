/*
 * Code-behind that loads the XAML and binds the control to view-model singletons.
 * FakeButtonsViewModel is assigned last, so it is the DataContext the bindings use.
 */
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for FakeButtonsUserControl.xaml
    /// </summary>
    public partial class FakeButtonsUserControl : UserControl
    {
        public FakeButtonsUserControl()
        {
            InitializeComponent();
            DataContext = MainWindowViewModel.Instance;
            DataContext = FakeButtonsViewModel.Instance;
        }
    }
}
