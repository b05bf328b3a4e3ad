/*
 * Code-behind that loads the XAML and sets the shared CreateIssueViewModel singleton as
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
    /// Interaction logic for CreateIssueUserControl.xaml
    /// </summary>
    public partial class CreateIssueUserControl : UserControl
    {
        
        public CreateIssueUserControl()
        {
            InitializeComponent();
            this.DataContext = CreateIssueViewModel.Instance;
        }
    }
}
