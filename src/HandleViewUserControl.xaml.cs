/*
 * Loads the handle view XAML, then binds it to the static Instance member of HandleViewViewModel.
 */
using ROBOTOOLS.View_Models;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    public partial class HandleViewUserControl : UserControl
    {
        public HandleViewUserControl()
        {
            InitializeComponent();
            this.DataContext = HandleViewViewModel.Instance;
        }
    }
}
