/*
 * MahApps Metro dialog whose bindings resolve against the shared CustomDialogViewModel singleton,
 * so every instance of this dialog shows and changes the same state.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for CustomDialogUserControl.xaml
    /// </summary>
    public partial class CustomDialogUserControl : BaseMetroDialog
    {
        public CustomDialogUserControl()
        {
            InitializeComponent();
            DataContext = CustomDialogViewModel.Instance;
        }
    }
}
