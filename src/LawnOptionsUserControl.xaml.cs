/*
 * Loads the lawn options XAML, then binds it to the static Instance member of
 * LawnOptionsViewModel.
 */
using ROBOTOOLS.View_Models;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class LawnOptionsUserControl : UserControl
    {
        public LawnOptionsUserControl()
        {
            InitializeComponent();
            this.DataContext = LawnOptionsViewModel.Instance;
        }
    }
}
