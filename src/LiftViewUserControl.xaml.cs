/*
 * Loads the lift view XAML, then binds it to the static Instance member of LiftViewViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class LiftViewUserControl : UserControl
    {
        public LiftViewUserControl()
        {
            InitializeComponent();
            this.DataContext = LiftViewViewModel.Instance;
        }
    }
}
