/*
 * Code-behind that loads the XAML and binds the control to the IrViewViewModel singleton, which
 * supplies the IR detection flags, state and border height.
 */
using ROBOTOOLS.Models;
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;
using static ROBOTOOLS.GuiVariables;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for IrViewUserControl.xaml
    /// </summary>
    public partial class IrViewUserControl : UserControl 
    {
        public IrViewUserControl() : base()
        {
            InitializeComponent();
            DataContext = IrViewViewModel.Instance;
        }
    }
}
