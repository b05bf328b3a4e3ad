/*
 * Loads the log analizer XAML, then binds it to the static Instance member of
 * LogAnalizerViewModel.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;
using Server;
using System.Runtime.InteropServices.ComTypes;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for LogAnalizerUserControl.xaml
    /// </summary>
    public partial class LogAnalizerUserControl : UserControl
    {
        public LogAnalizerUserControl()
        {
            InitializeComponent();

            // The view model is named by its full namespace, ROBOTOOLS.View_Models, rather than
            // through the using directive above.
            this.DataContext = ROBOTOOLS.View_Models.LogAnalizerViewModel.Instance;
        }
    }
}
