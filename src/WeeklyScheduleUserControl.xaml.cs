/*
 * Builds the schedule control from its XAML, then sets its data context to the view model's static
 * Instance member.
 */
using System.Windows.Controls;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for WeeklyScheduleUserControl.xaml
    /// </summary>
    public partial class WeeklyScheduleUserControl : UserControl
    {
        public WeeklyScheduleUserControl()
        {
            InitializeComponent();
            DataContext = WeeklyScheduleViewModel.Instance;
        }
    }
}
