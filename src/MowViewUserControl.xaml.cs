/*
 * Loads the mow view XAML, then binds it to the static Instance member of MowViewViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class MowViewUserControl : UserControl
    {
        public MowViewUserControl()
        {
            InitializeComponent();
            this.DataContext = MowViewViewModel.Instance;
        }
    }
}
