namespace ROBOTOOLS.View_Models
{
    /// <summary>
    /// Each chart has its own view model.
    /// </summary>
    public class LineChartViewModel : ViewModelBase
    {
        private readonly bool dynamic_time_stamp;

        public LineChartViewModel(bool dynamic_time_stamp)
        {
            this.dynamic_time_stamp = dynamic_time_stamp;
        }
    }
}
