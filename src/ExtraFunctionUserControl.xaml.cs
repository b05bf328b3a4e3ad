/*
 * Code-behind that loads the XAML and sets the shared ExtraFunctionViewModel singleton as
 * DataContext, so every instance of this control binds to the same state.
 */
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for ExtraFunctionUserControl.xaml
    /// </summary>
    public partial class ExtraFunctionUserControl : UserControl 
    {
       
        public ExtraFunctionUserControl()
        {
            InitializeComponent();
            DataContext = ExtraFunctionViewModel.Instance;
        }

    }
}
