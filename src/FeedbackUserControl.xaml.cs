/*
 * Code-behind that loads the XAML and sets the shared FeedbackViewModel singleton as DataContext,
 * so every instance of this control binds to the same state.
 */
using Server;
using Server.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for FeedbackUserControl.xaml
    /// </summary>
    public partial class FeedbackUserControl : UserControl 
    {
        public FeedbackUserControl()
        {
            InitializeComponent();
            this.DataContext = FeedbackViewModel.Instance;
        }
    }
}
