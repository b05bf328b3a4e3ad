/*
 * View model for the IR sensor panel, normally reached through the lazily created Instance
 * singleton. Its constructor subscribes to the Publisher's custom events. When a telemetry
 * response arrives, it reads the front and rear IR detect parameters for a FRIDA robot and updates
 * the detect flags and State. Each setter raises On_property_changed so bound controls refresh. It
 * also holds background image settings and a double-click command that toggles the panel's border
 * height. State and the grid background settings are kept in static fields, so any instances share
 * them.
 */
using GalaSoft.MvvmLight.Command;
using Server;
using Server.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ROBOTOOLS
{
    public class IrViewViewModel : ViewModelBase
    {
        /// <summary>
        /// Volatile so the unlocked null check in Instance does not see a reference to a half-built
        /// object from another thread.
        /// </summary>
        private static volatile IrViewViewModel instance;

        private static readonly object lockObj = new object();
        public RelayCommand<object> Border_double_click_command { get; set; }
        /// <summary>
        /// A null backing value is reported by the getter as "Auto", which WPF reads as auto-sizing
        /// height.
        /// </summary>
        private string ir_border_height;
        public  string Ir_border_height
        {
            get
            {
                return ((ir_border_height == null) ? "Auto" : ir_border_height);
            }
            set
            {
                ir_border_height = value;
                On_property_changed("Ir_border_height");
            }
        }

        private string ir_image_path;
        public  string Ir_image_path
        {
            get
            {
                return ir_image_path;
            }
            set
            {
                ir_image_path = value;
                On_property_changed("Ir_image_path");
            }
        }

        /// <summary>
        /// Static, so State holds one value for the whole type rather than one per object.
        /// </summary>
        private static GuiVariables.ComponentState state;
        public GuiVariables.ComponentState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                On_property_changed("State");
            }
        }

        private bool ir_detect_front;
        public  bool Ir_detect_front
        {
            get
            {
                return ir_detect_front;
            }
            set
            {
                ir_detect_front = value;
                On_property_changed("Ir_detect_front");
            }
        }

        private bool ir_detect_rear;
        public  bool Ir_detect_rear
        {
            get
            {
                return ir_detect_rear;
            }
            set
            {
                ir_detect_rear = value;
                On_property_changed("Ir_detect_rear");
            }
        }



        // Background attributes
        private string background_image_path;
        public string Background_image_path
        {
            get
            {
                return background_image_path;
            }
            set
            {
                background_image_path = value;
                // A null value is still stored, but no change notification is raised, so bound
                // controls keep showing the previous image.
                if (value != null) On_property_changed(nameof(Background_image_path));
            }
        }

        private static AlignmentX grid_default_background_image_alignment_x;
        public AlignmentX Grid_default_background_image_alignment_x
        {
            get
            {
                return grid_default_background_image_alignment_x;
            }
            set
            {
                grid_default_background_image_alignment_x = value;
                On_property_changed(nameof(Grid_default_background_image_alignment_x));
            }
        }

        private static AlignmentY grid_default_background_image_alignment_y;
        public AlignmentY Grid_default_background_image_alignment_y
        {
            get
            {
                return grid_default_background_image_alignment_y;
            }
            set
            {
                grid_default_background_image_alignment_y = value;
                On_property_changed(nameof(Grid_default_background_image_alignment_y));
            }
        }

        private static Stretch grid_default_background_image_stretch;
        public Stretch Grid_default_background_image_stretch
        {
            get
            {
                return grid_default_background_image_stretch;
            }
            set
            {
                grid_default_background_image_stretch = value;
                On_property_changed(nameof(Grid_default_background_image_stretch));
            }
        }

        private static TileMode grid_default_background_tile_mode;
        public TileMode Grid_default_background_image_tile_mode
        {
            get
            {
                return grid_default_background_tile_mode;
            }
            set
            {
                grid_default_background_tile_mode = value;
                On_property_changed(nameof(Grid_default_background_image_tile_mode));
            }
        }

        private static double grid_default_background_opacity;
        public double Grid_default_background_image_opacity
        {
            get
            {
                return grid_default_background_opacity;
            }
            set
            {
                grid_default_background_opacity = value;
                On_property_changed(nameof(Grid_default_background_image_opacity));
            }
        }


        /// <summary>
        /// Double-checked locking creates only one instance: the outer check skips the lock once
        /// created, and the inner check stops a second thread that waited on the lock from building
        /// another.
        /// </summary>
        public static IrViewViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new IrViewViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        public IrViewViewModel()
        {
            // The subscription stores a reference to this object in the publisher's event, so the
            // view model keeps receiving events as long as the publisher holds it.
            Publisher.Instance.Raise_custom_event += new EventHandler<BaseEventArgs>(Process_event_core);
            this.Border_double_click_command = new RelayCommand<object>(this.Border_resize);

            // Default background (relevant only to the System View background)
            Background_image_path = "/SystemView Background/RS IR.png";
            Grid_default_background_image_alignment_x = AlignmentX.Center;
            Grid_default_background_image_alignment_y = AlignmentY.Bottom;
            Grid_default_background_image_stretch = Stretch.None;
            Grid_default_background_image_tile_mode = TileMode.Tile;
            // An opacity of 0 renders the default background fully transparent, even though its
            // path, alignment and tiling are set.
            Grid_default_background_image_opacity = 0;

            // Starts as Disable and stays so until a FRIDA telemetry response sets it to Work or
            // Enable.
            State = GuiVariables.ComponentState.Disable;
            Ir_border_height = "Auto";

            Ir_image_path = "/Icons/RS IR.gif";
        }

        private void Process_event_core(object sender, BaseEventArgs event_to_process)
        {

            // Only TelemetryResponseEvent is handled; all other event types are ignored.
            if (event_to_process is TelemetryResponseEvent) Handle_telemetry_response_event(event_to_process as TelemetryResponseEvent);
        }

        public void Handle_telemetry_response_event(TelemetryResponseEvent telemetry_response_event)
        {
            try
            {
                // Response_info is copied into a new collection indexed by API message id, so the
                // Telemetry message's entry is found by position.
                ObservableCollection<GlobalVariables.ResponseInfoType> response_info_for_ui = new ObservableCollection<GlobalVariables.ResponseInfoType>(telemetry_response_event.Response_info);
                int Telemetry_message_id = Server.Manager.Get_api_message_id("Telemetry", GlobalVariables.DeviceType.ROBOT);
                // Maps telemetry field names to their index within that message's api_parameters
                // list.
                Dictionary<string, int> Telemetry_data_dictionary = telemetry_response_event.Telemetry_data_dictionary;
                // Connected_robot_type comes from the statically imported GuiVariables; only FRIDA
                // updates the panel, and AMIGO or any other type leaves every value unchanged.
                switch (Connected_robot_type)
                {
                    case GlobalVariables.RobotType.AMIGO:
                        break;
                    case GlobalVariables.RobotType.FRIDA:      
                        // Any nonzero parameter counts as a detection; for example 2 sets the flag
                        // true.
                        Ir_detect_front = response_info_for_ui[Telemetry_message_id].api_parameters[Telemetry_data_dictionary["ds_ir_detect_front"]].parameter != 0;
                        Ir_detect_rear = response_info_for_ui[Telemetry_message_id].api_parameters[Telemetry_data_dictionary["ds_ir_detect_rear"]].parameter != 0;

                        // State becomes Work only when either parameter equals exactly 1,
                        // otherwise Enable. Example: front 0 and rear 2 give Ir_detect_rear true
                        // but State Enable.
                        if (response_info_for_ui[Telemetry_message_id].api_parameters[Telemetry_data_dictionary["ds_ir_detect_front"]].parameter == 1 || response_info_for_ui[Telemetry_message_id].api_parameters[Telemetry_data_dictionary["ds_ir_detect_rear"]].parameter == 1) State = GuiVariables.ComponentState.Work; else State = GuiVariables.ComponentState.Enable;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A missing dictionary key or an index outside the collection throws here and is
                // passed to Catch_exception, leaving earlier assignments in place.
                Server.Manager.Catch_exception(ex, "Handle_telemetry_response_event");
            }
        }

        /// <summary>
        /// Toggles between "Auto" and "40" on each double-click; the constructor sets "Auto", so
        /// the first double-click collapses the panel to 40.
        /// </summary>
        private void Border_resize (object name)
        {
            // Compares the backing field, not the getter, so a null field would take the else
            // branch and be set to "Auto".
            if (ir_border_height == "Auto")  Ir_border_height = "40";
            else  Ir_border_height = "Auto";
        }
    }
}
