/*
 * Keeps one shared main window view model; the first read of Instance creates it, which opens the
 * robot link and asks the robot its type.
 */
using Server;

namespace ROBOTOOLS
{
    /// <summary>
    /// The main window's view model. Its construction connects the program to the robot, once.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private static volatile MainWindowViewModel instance;
        private static readonly object lockObj = new object();

        public static MainWindowViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new MainWindowViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        private MainWindowViewModel()
        {
            // Connect_robot catches and logs its own errors, so with no port, no bridge or no
            // answer the view model is still made and the program stays disconnected.
            Manager.Connect_robot();
        }
    }
}
