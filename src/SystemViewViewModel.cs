/*
 * Holds which panels of the system view are shown, as bindable Visibility values plus a lift row
 * number, and switches them when the connected robot's type changes. A single lazily created
 * instance is shared by every view that binds to it, and its private constructor subscribes to the
 * Publisher custom event and sets the defaults. Process_event_core filters incoming events and
 * passes only ConnectedRobotChangeEvent on to Handle_selected_robot_change_event, whose switch
 * assigns a fixed set of visibilities for each robot type. Each property setter raises a change
 * notification, so bound views update as soon as a value is assigned.
 */
using System.Windows;
using Server;
using Server.Events;

namespace ROBOTOOLS
{
    public class SystemViewViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile so that a thread reading it outside the lock only sees the instance after its
        /// constructor has finished, which the double-checked getter relies on.
        /// </summary>
        private static volatile SystemViewViewModel instance;
        /// <summary>
        /// Guards creation in Instance; it is readonly so every thread locks on the same object.
        /// </summary>
        private static readonly object lockObj = new object();


        private Visibility handleViewVisibility;
        private Visibility bumperViewVisibility;
        private Visibility irViewVisibility;
        private Visibility frontWheelViewVisibility;
        private Visibility systemSwitchViewVisibility;
        private Visibility rainSensorViewVisibility;
        private Visibility lift_View_Visibility;
        /// <summary>
        /// Backs Lift_row_number: 0 by default and for SHERPA_IRAY, 1 for SHERPA_25G.
        /// </summary>
        private int        lift_row_number;
        
        public static SystemViewViewModel Instance
        {
            get
            {
                // Fast path: once the instance exists, reads skip the lock entirely.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited; without it a second view model would
                        // be built and subscribed to the publisher.
                        if (instance == null)
                        {
                            instance = new SystemViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        // --------------------------------------

        /// <summary>
        /// Describes handle readings visibility. Visible means handle readings are shown.
        /// </summary>
        public Visibility HandleViewVisibility
        {
            get { return handleViewVisibility; }
            // The name string passed here must match the property name exactly, or bound views
            // will not refresh; the same holds for every setter below.
            set { handleViewVisibility = value; On_property_changed("HandleViewVisibility"); }
        }

        /// <summary>
        /// Describes bumper readings visibility. Visible means bumper readings are shown.
        /// </summary>
        public Visibility BumperViewVisibility
        {
            get { return bumperViewVisibility; }
            set {  bumperViewVisibility = value; On_property_changed("BumperViewVisibility"); }
        }

        /// <summary>
        /// Describes ir readings visibility. Visible means ir readings are shown.
        /// </summary>
        public Visibility IrViewVisibility
        {
            get { return irViewVisibility; }
            set { irViewVisibility = value; On_property_changed("IrViewVisibility"); }
        }


        /// <summary>
        /// Describes front wheel readings visibility. Visible means front wheel readings are shown.
        /// </summary>
        public Visibility FrontWheelViewVisibility
        {
            get { return frontWheelViewVisibility; }
            set{ frontWheelViewVisibility = value; On_property_changed("FrontWheelViewVisibility"); }
        }

        /// <summary>
        /// Describes system switch visibility. Visible means system switch is shown.
        /// </summary>
        public Visibility SystemSwitchViewVisibility
        {
            get { return systemSwitchViewVisibility; }
            set {  systemSwitchViewVisibility = value; On_property_changed("SystemSwitchViewVisibility"); }
        }


        /// <summary>
        /// Describes rain sensor visibility. Visible means rain sensor is shown.
        /// </summary>
        public Visibility RainSensorViewVisibility
        {
            get { return rainSensorViewVisibility; }
            set { rainSensorViewVisibility = value; On_property_changed("RainSensorViewVisibility"); }
        }
        /// <summary>
        /// Describes view of a lift status
        /// </summary>
        public Visibility Lift_View_Visibility
        {
            get { return lift_View_Visibility; }
            set { lift_View_Visibility = value; On_property_changed("Lift_View_Visibility"); }
        }

        /// <summary>
        /// The UNKNOWN and AVAKIN cases do not reset it, so switching from a SHERPA_25G robot to
        /// either of them keeps the value 1.
        /// </summary>
        public int Lift_row_number
        {
            get { return lift_row_number; }
            set { lift_row_number = value; On_property_changed("Lift_row_number"); }
        }

        // --------------------------------------

        // ----------- Code Segment -------------

        private SystemViewViewModel()
        {
            // Subscribed once, because the private constructor only runs from Instance; since
            // nothing here unsubscribes, the publisher holds a reference to this instance for as
            // long as the publisher lives.
            Publisher.Instance.Raise_custom_event += Process_event_core;
            
            // These defaults match the UNKNOWN case in Handle_selected_robot_change_event, so the
            // view looks the same before any robot change event arrives as after an UNKNOWN one.
            BumperViewVisibility = Visibility.Visible;
            HandleViewVisibility = Visibility.Visible;
            IrViewVisibility = Visibility.Visible;
            FrontWheelViewVisibility = Visibility.Visible;
            SystemSwitchViewVisibility = Visibility.Visible;
            RainSensorViewVisibility = Visibility.Visible;
            Lift_View_Visibility = Visibility.Collapsed;
            Lift_row_number = 0;
        }

        // --------------------------------------

        // ------------- Event Core -------------

        private void Process_event_core(object sender, BaseEventArgs event_to_process)
        {            
            // Events of any other type raised by the publisher are ignored here.
            if (event_to_process is ConnectedRobotChangeEvent)
            {
                Handle_selected_robot_change_event(event_to_process as ConnectedRobotChangeEvent);
            }
        }

        // --------------------------------------

        // ----------- Work Functions -----------
        //               Begin

        private void Handle_selected_robot_change_event(ConnectedRobotChangeEvent selected_robot_change_event)
        {
            // Each listed case assigns all seven visibility properties, so no panel keeps a value
            // from the previous robot type; a robot type with no case leaves every property as it
            // was.
            switch (selected_robot_change_event.Robot_type)
            {
                case GlobalVariables.RobotType.UNKNOWN:
                    BumperViewVisibility = Visibility.Visible;
                    HandleViewVisibility = Visibility.Visible;
                    IrViewVisibility = Visibility.Visible;
                    FrontWheelViewVisibility = Visibility.Visible;
                    SystemSwitchViewVisibility = Visibility.Visible;
                    RainSensorViewVisibility = Visibility.Visible;
                    Lift_View_Visibility = Visibility.Collapsed;
                    break;
                // Shows only front wheel, system switch and rain sensor panels.
                case GlobalVariables.RobotType.AVAKIN:
                    BumperViewVisibility = Visibility.Collapsed;
                    HandleViewVisibility = Visibility.Collapsed;
                    IrViewVisibility = Visibility.Collapsed;
                    FrontWheelViewVisibility = Visibility.Visible;
                    SystemSwitchViewVisibility = Visibility.Visible;
                    RainSensorViewVisibility = Visibility.Visible;
                    Lift_View_Visibility = Visibility.Collapsed;
                    break;
                // Lift-only layout: every other panel is collapsed and the lift row is set to 0.
                case GlobalVariables.RobotType.SHERPA_IRAY:
                    BumperViewVisibility = Visibility.Collapsed;
                    HandleViewVisibility = Visibility.Collapsed;
                    IrViewVisibility = Visibility.Collapsed;
                    FrontWheelViewVisibility = Visibility.Collapsed;
                    SystemSwitchViewVisibility = Visibility.Collapsed;
                    RainSensorViewVisibility = Visibility.Collapsed;
                    Lift_View_Visibility = Visibility.Visible;
                    Lift_row_number = 0;
                    break;
                // Shows bumper, front wheel, system switch and lift panels; the lift row becomes
                // 1, unlike the 0 used for SHERPA_IRAY.
                case GlobalVariables.RobotType.SHERPA_25G:
                    BumperViewVisibility = Visibility.Visible;
                    HandleViewVisibility = Visibility.Collapsed;
                    IrViewVisibility = Visibility.Collapsed;
                    FrontWheelViewVisibility = Visibility.Visible;
                    SystemSwitchViewVisibility = Visibility.Visible;
                    RainSensorViewVisibility = Visibility.Collapsed;
                    Lift_View_Visibility = Visibility.Visible;
                    Lift_row_number = 1;
                    break;
            }
        }

        // ------------ Work Functions ----------
        //                End 
        // --------------------------------------

        private void test(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

    }
}
