/*
 * Loads a line chart control's XAML and gives each new control its own LineChartViewModel rather
 * than a shared instance.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using ROBOTOOLS.View_Models;
using System.Windows.Markup;

namespace ROBOTOOLS
{
    /// <summary>
    /// Interaction logic for LineChartUserControl.xaml
    /// </summary>
    public partial class LineChartUserControl : UserControl
    {
		public LineChartUserControl(bool dynamic_time_stamp = false)
		{
            InitializeComponent();

            // The optional flag, false unless the caller passes true, goes unchanged to the new
            // view model.
            this.DataContext = new LineChartViewModel(dynamic_time_stamp);
        }
    }
}
