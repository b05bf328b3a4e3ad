/*
 * Loads the operation log XAML, then binds it to the static Instance member of
 * OperationLogViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class OperationLogUserControl : UserControl
    {
        public OperationLogUserControl()
        {
            InitializeComponent();
            this.DataContext = OperationLogViewModel.Instance;
        }
    }
}
