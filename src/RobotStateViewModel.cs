namespace ROBOTOOLS
{
    /// <summary>
    /// Each robot state view has its own view model.
    /// </summary>
    public class RobotStateViewModel : ViewModelBase
    {
    }
}
