/*
 * Loads the drive view XAML, then binds it to the static Instance member of DriveViewViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;

namespace ROBOTOOLS
{
    public partial class DriveViewUserControl : UserControl
    {
        public DriveViewUserControl()
        {
            InitializeComponent();
            this.DataContext = DriveViewViewModel.Instance;
        }
    }
}
