/*
 * Backs a weekly-schedule screen for a connected robot. Bindable properties hold inactive days and
 * hours, per-zone program enables, mowing frequencies, area ranges and subzone entry distances,
 * and commands push them to the robot as EEPROM writes and miscellaneous messages or ask it for
 * its settings. Replies come in through Publisher's custom event: Process_event_core writes a full
 * EEPROM readback into the same properties and turns a factory-default reply into an
 * AutoResetEvent signal. The alpha-default command sets known values, factory-resets the robot,
 * resends everything, then polls for a readback and compares it with those values.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Server;
using Server.Events;
using static Server.GlobalVariables;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ROBOTOOLS
{
    /// <summary>
    /// Reached as a lazily created singleton through Instance. The constructor is public, so other
    /// instances can also exist; each one subscribes to Publisher and replaces the shared
    /// AutoResetEvent. Many backing fields are static, so all instances share them.
    /// </summary>
    public class WeeklyScheduleViewModel : ViewModelBase
    {
        /// <summary>
        /// Rebuilt on every connected Send_parameters call in Monday-to-Sunday order. Between calls
        /// it only holds the last array sent.
        /// </summary>
        private bool[] inactive_array;

        /// <summary>
        /// Lock object for the double-checked creation in Instance. The volatile field makes the
        /// assigned reference visible to other threads once the lock is released.
        /// </summary>
        private static readonly object lockObj = new object();
        private static volatile WeeklyScheduleViewModel instance;
        /// <summary>
        /// Set by Handle_factory_default_event when a factory-default reply arrives, and waited on
        /// by Alfa_defaults. It is static and is replaced with a new non-signaled event on every
        /// constructor call.
        /// </summary>
        public static AutoResetEvent Incoming_factory_deafult_software_auto_reset_event;

        /// <summary>
        /// Alfa_defaults clears this at its start. Handle_eeprom_parameters_response_event sets it
        /// only as the last step of a complete readback, so the polling loop sees true only after
        /// every property has been refreshed.
        /// </summary>
        private static bool settings_recived;
        /// <summary>
        /// These day flags, and the enable and window flags below, are static. Writing the property
        /// on any instance changes what every instance reads, but only the instance that was
        /// written raises the change notification.
        /// </summary>
        private static bool inactive_days_sunday;
        private static bool inactive_days_monday;
        private static bool inactive_days_tuesday;
        private static bool inactive_days_wednesday;
        private static bool inactive_days_thursday;
        private static bool inactive_days_friday;
        private static bool inactive_days_saturday;

        private static bool program_enable_main;
        private static bool program_enable_sperate_A;
        private static bool program_enable_sperate_B;
        private static bool program_enable_subzone_1;
        private static bool program_enable_subzone_2;
        private static bool program_enable_subzone_3;
        private static bool program_enable_subzone_4;

        private static bool inactive_hours_1;
        private static bool inactive_hours_2;

        /// <summary>
        /// Times of day for the two inactive windows. Only Hours and Minutes are sent, and the
        /// readback rebuilds them from a minute count, so seconds and days are lost on a round
        /// trip.
        /// </summary>
        private TimeSpan inactive_hours_1_selected_start;
        private TimeSpan inactive_hours_1_selected_end;
        private TimeSpan inactive_hours_2_selected_start;
        private TimeSpan inactive_hours_2_selected_end;

        private System.Globalization.CultureInfo time_format;

        /// <summary>
        /// The member values themselves are written to and read from the robot's mow-cycle
        /// parameters, so renumbering them changes what the robot receives. A read value other than
        /// 24, 84 or 168 still casts, giving an unnamed member.
        /// </summary>
        public enum MowingFerquecy
        {
            Low = 168 , 
            Med = 84 , 
            High = 24
        }

        private MowingFerquecy mowing_ferquecy_main_selected;

        /// <summary>
        /// Get_zone_distance uses this to pick which subzone distance to read. Its values 0 to 3
        /// differ from those of SubZoneAutomaticOperationType, so the two enums cannot be cast into
        /// each other.
        /// </summary>
        public enum SubZoneType
        {
            Zone_subzone_1 = 0,
            Zone_subzone_2 = 1,
            Zone_subzone_3 = 2,
            Zone_subzone_4 = 3

        }

        private SubZoneType sub_zone_type_selected;

        /// <summary>
        /// Send_automatic_operation_mode sends this as a single byte, so the values 1 to 7 are what
        /// the robot receives. No member has the value 0, yet 0 is what the field holds before any
        /// selection.
        /// </summary>
        public enum AutomaticOperationMode
        {    
            edge = 1,
            scan = 2,
            go_to_base = 3,
            learn_subzone_entry_point = 4,
            learn_zone_edge_distance = 5,
            edge_terminate_test = 6,
            follow_wire_near_wire_test = 7                    
        }

        private AutomaticOperationMode automatic_operation_mode_selected;

        /// <summary>
        /// Filled from the active wire signal type parameter by a direct cast: a read value of 0, 1
        /// or 2 maps to A, B or C.
        /// </summary>
        public enum SignalType
        {
            A = 0,
            B = 1,
            C = 2
        }

        private SignalType signal_type_selected;

        /// <summary>
        /// These values are fixed wire bytes in the automatic operation request, so they cannot be
        /// renumbered to line up with SubZoneType.
        /// </summary>
        public enum SubZoneAutomaticOperationType
        {
            Zone_main = 0,
            Zone_subzone_1 = 3,
            Zone_subzone_2 = 4,
            Zone_subzone_3 = 5,
            Zone_subzone_4 = 6
        }  

        private SubZoneAutomaticOperationType sub_zone_automatic_operation_mode_selected;

        private MowingFerquecy mowing_ferquecy_a_selected;

        private MowingFerquecy mowing_ferquecy_b_selected;


        /// <summary>
        /// Wires every command to its handler and subscribes to Publisher.
        /// Area_zone_parameters_list is built here, before any readback, because the EEPROM handler
        /// looks up area labels in it. Both the date and the time to send start at the current
        /// moment, so running Send_date_time without edits sends the construction time.
        /// </summary>
        public WeeklyScheduleViewModel()
        {
            Publisher.Instance.Raise_custom_event += Process_event_core;

            // The command parameter becomes get_settings. Passing true skips the settings readback
            // that Send_parameters otherwise requests after its writes.
            Send_parameters_command = new RelayCommand<Boolean>(Send_parameters);
            Get_parameters_command = new RelayCommand(Get_parameters);
            Send_area_zone_parameters_command = new RelayCommand(Send_area_zone_parameters);
            Get_area_zone_parameters_command = new RelayCommand(Get_area_zone_parameters);
            Alfa_default_command = new RelayCommand(Alfa_default);
            Send_zone_parameters_command = new RelayCommand(Send_subzone_entery_point_distance);
            Send_automatic_operation_mode_command = new RelayCommand(Send_automatic_operation_mode);
            Send_time_command = new RelayCommand(Send_date_time);
            Get_zone_distance_command = new RelayCommand(Get_zone_distance);
            Time_format = new System.Globalization.CultureInfo("en-US");
            Inactive_hours_1_selected_start = new TimeSpan(0, 0, 0);
            Inactive_hours_1_selected_end = new TimeSpan(0, 0, 0);
            Inactive_hours_2_selected_start = new TimeSpan(0, 0, 0);
            Inactive_hours_2_selected_end = new TimeSpan(0, 0, 0);
            Init_area_zone_parameters_list();
            // Starts non-signaled. The field is static, so each new instance replaces the event
            // that earlier instances and Alfa_defaults use.
            Incoming_factory_deafult_software_auto_reset_event = new AutoResetEvent(false);

            // The full current DateTime is kept here, but Send_date_time uses only its Date part
            // and adds Time_to_robot to it.
            Date_to_robot = DateTime.Now;
            Time_to_robot =  DateTime.Now.TimeOfDay;
        }


        /// <summary>
        /// Double-checked lazy creation. The outer null test skips the lock once the instance
        /// exists. The inner test stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static WeeklyScheduleViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new WeeklyScheduleViewModel();
                        }
                    }
                }

                return instance;
            }
        }

        public RelayCommand<bool> Send_parameters_command { get; set; }

        public RelayCommand Get_parameters_command { get; set; }

        public RelayCommand Send_area_zone_parameters_command { get; set; }

        public RelayCommand Get_area_zone_parameters_command { get; set; }

        public RelayCommand Alfa_default_command { get; set; }

        public RelayCommand Send_zone_parameters_command { get; set; }

        public RelayCommand Send_automatic_operation_mode_command { get; set; }

        public RelayCommand Get_zone_distance_command { get; set; }

        public RelayCommand Send_time_command { get; set; }


        /// <summary>
        /// Each day flag mirrors one bit of the robot's inactive-day byte: bits 0 to 5 are Monday
        /// to Saturday and bit 6 is Sunday. The readback handler reads this layout, and
        /// Send_parameters builds its array in the same order.
        /// </summary>
        public bool Inactive_days_sunday
        {
            get { return inactive_days_sunday; }
            set
            {
                inactive_days_sunday = value;
                On_property_changed("Inactive_days_sunday");
            }
        }
        public bool Inactive_days_monday
        {
            get { return inactive_days_monday; }
            set
            {
                inactive_days_monday = value;
                On_property_changed("Inactive_days_monday");
            }
        }
        public bool Inactive_days_tuesday
        {
            get { return inactive_days_tuesday; }
            set
            {
                inactive_days_tuesday = value;
                On_property_changed("Inactive_days_tuesday");
            }
        }
        public bool Inactive_days_wednesday
        {
            get { return inactive_days_wednesday; }
            set
            {
                inactive_days_wednesday = value;
                On_property_changed("Inactive_days_wednesday");
            }
        }
        public bool Inactive_days_thursday
        {
            get { return inactive_days_thursday; }
            set
            {
                inactive_days_thursday = value;
                On_property_changed("Inactive_days_thursday");
            }
        }
        public bool Inactive_days_friday
        {
            get { return inactive_days_friday; }
            set
            {
                inactive_days_friday = value;
                On_property_changed("Inactive_days_friday");
            }
        }
        public bool Inactive_days_saturday
        {
            get { return inactive_days_saturday; }
            set
            {
                inactive_days_saturday = value;
                On_property_changed("Inactive_days_saturday");
            }
        }

        /// <summary>
        /// Per-zone program enables. Send_parameters writes each one to its own EEPROM parameter as
        /// 1 or 0, and the readback turns them back into bools with Convert.ToBoolean.
        /// </summary>
        public bool Program_enable_main
        {
            get { return program_enable_main; }
            set
            {
                program_enable_main = value;
                On_property_changed("Program_enable_main");
            }
        }
        public bool Program_enable_sperate_A
        {
            get { return program_enable_sperate_A; }
            set
            {
                program_enable_sperate_A = value;
                On_property_changed("Program_enable_sperate_A");
            }
        }
        public bool Program_enable_sperate_B
        {
            get { return program_enable_sperate_B; }
            set
            {
                program_enable_sperate_B = value;
                On_property_changed("Program_enable_sperate_B");
            }
        }
        public bool Program_enable_subzone_1
        {
            get { return program_enable_subzone_1; }
            set
            {
                program_enable_subzone_1 = value;
                On_property_changed("Program_enable_subzone_1");
            }
        }
        public bool Program_enable_subzone_2
        {
            get { return program_enable_subzone_2; }
            set
            {
                program_enable_subzone_2 = value;
                On_property_changed("Program_enable_subzone_2");
            }
        }
        public bool Program_enable_subzone_3
        {
            get { return program_enable_subzone_3; }
            set
            {
                program_enable_subzone_3 = value;
                On_property_changed("Program_enable_subzone_3");
            }
        }
        public bool Program_enable_subzone_4
        {
            get { return program_enable_subzone_4; }
            set
            {
                program_enable_subzone_4 = value;
                On_property_changed("Program_enable_subzone_4");
            }
        }

        /// <summary>
        /// Enable flags for the two inactive-hour windows. Each is sent as one byte in the
        /// inactive_time_set payload, just before that window's start and end.
        /// </summary>
        public bool Inactive_hours_1
        {
            get { return inactive_hours_1; }
            set
            {
                inactive_hours_1 = value;
                On_property_changed("Inactive_hours_1");
            }
        }
        public bool Inactive_hours_2
        {
            get { return inactive_hours_2; }
            set
            {
                inactive_hours_2 = value;
                On_property_changed("Inactive_hours_2");
            }
        }

        /// <summary>
        /// Start of window 1. Only Hours and Minutes reach the robot, so seconds are dropped. For
        /// example, 23:00 is sent as 1380 and read back as 1380 minutes, which TimeSpan normalises
        /// to 23:00 again.
        /// </summary>
        public TimeSpan Inactive_hours_1_selected_start
        {
            get
            {
                return inactive_hours_1_selected_start;
            }
            set
            {
                inactive_hours_1_selected_start = value;
                On_property_changed("Inactive_hours_1_selected_start");
            }
        }

        public TimeSpan Inactive_hours_1_selected_end
        {
            get
            {
                return inactive_hours_1_selected_end;
            }
            set
            {
                inactive_hours_1_selected_end = value;
                On_property_changed("Inactive_hours_1_selected_end");
            }
        }

        public TimeSpan Inactive_hours_2_selected_start
        {
            get
            {
                return inactive_hours_2_selected_start;
            }
            set
            {
                inactive_hours_2_selected_start = value;
                On_property_changed("Inactive_hours_2_selected_start");
            }
        }
        public TimeSpan Inactive_hours_2_selected_end
        {
            get
            {
                return inactive_hours_2_selected_end;
            }
            set
            {
                inactive_hours_2_selected_end = value;
                On_property_changed("Inactive_hours_2_selected_end");
            }
        }

        public System.Globalization.CultureInfo Time_format
        {
            get { return time_format; }
            set
            {
                time_format = value;
                On_property_changed("Time_format");
            }
        }
        /// <summary>
        /// Enum.GetValues orders members by value, not by declaration, so this list is High (24),
        /// Med (84), Low (168).
        /// </summary>
        public IEnumerable<MowingFerquecy> Mowing_Ferquecy_Type
        {
            get
            {
                return Enum.GetValues(typeof(MowingFerquecy)).Cast<MowingFerquecy>();
            }
        }

        public MowingFerquecy Mowing_Ferquecy_Main
        {
            get { return mowing_ferquecy_main_selected; }
            set
            {
                mowing_ferquecy_main_selected = value;
                On_property_changed("Mowing_Ferquecy_Main");
            }
        }

        public IEnumerable<SubZoneType> Sub_zone_type
        {
            get
            {
                return Enum.GetValues(typeof(SubZoneType)).Cast<SubZoneType>();
            }
        }
        public SubZoneType Sub_zone_type_selected
        {
            get { return sub_zone_type_selected; }
            set
            {
                sub_zone_type_selected = value;
                On_property_changed("Sub_zone_type_selected");
            }
        }

        /// <summary>
        /// Lists the members in value order, 1 to 7. The selected field's default of 0 is not among
        /// them.
        /// </summary>
        public IEnumerable<AutomaticOperationMode> Automatic_operation_mode
        {
            get
            {
                return Enum.GetValues(typeof(AutomaticOperationMode)).Cast<AutomaticOperationMode>();
            }
        }
        public AutomaticOperationMode Automatic_operation_mode_selected
        {
            get { return automatic_operation_mode_selected; }
            set
            {
                automatic_operation_mode_selected = value;
                On_property_changed("Automatic_operation_mode_selected");
            }
        }

        public IEnumerable<SignalType> Signal_types
        {
            get
            {
                return Enum.GetValues(typeof(SignalType)).Cast<SignalType>();
            }
        }
        public SignalType Signal_type_selected
        {
            get { return signal_type_selected; }
            set
            {
                signal_type_selected = value;
                On_property_changed("Signal_type_selected");
            }
        }

        /// <summary>
        /// Lists Zone_main and then subzones 1 to 4, in the order of their values 0, 3, 4, 5, 6.
        /// </summary>
        public IEnumerable<SubZoneAutomaticOperationType> Sub_zone_automatic_operation_mode
        {
            get
            {
                return Enum.GetValues(typeof(SubZoneAutomaticOperationType)).Cast<SubZoneAutomaticOperationType>();
            }
        }
        public SubZoneAutomaticOperationType Sub_zone_Automatic_operation_mode_selected
        {
            get { return sub_zone_automatic_operation_mode_selected; }
            set
            {
                sub_zone_automatic_operation_mode_selected = value;
                On_property_changed("Sub_zone_Automatic_operation_mode_selected");
            }
        }

        public MowingFerquecy Mowing_Ferquecy_A
        {
            get { return mowing_ferquecy_a_selected; }
            set
            {
                mowing_ferquecy_a_selected = value;
                On_property_changed("Mowing_Ferquecy_A");
            }
        }
        public MowingFerquecy Mowing_Ferquecy_B
        {
            get { return mowing_ferquecy_b_selected; }
            set
            {
                mowing_ferquecy_b_selected = value;
                On_property_changed("Mowing_Ferquecy_B");
            }
        }

        /// <summary>
        /// Holds the 38 key-label pairs built by Init_area_zone_parameters_list. The selected pairs
        /// below keep both key and label, but only the key is ever sent to the robot.
        /// </summary>
        private List<KeyValuePair<int, string>> area_zone_parameters_list;

        private KeyValuePair<int, string> zone_area_main_parameter_selected;

        private KeyValuePair<int, string> zone_area_a_parameter_selected;

        private KeyValuePair<int, string> zone_area_b_parameter_selected;

        private KeyValuePair<int, string> zone_area_subzone_1_parameter_selected;

        private KeyValuePair<int, string> zone_area_subzone_2_parameter_selected;

        private KeyValuePair<int, string> zone_area_subzone_3_parameter_selected;

        private KeyValuePair<int, string> zone_area_subzone_4_parameter_selected;

        public List<KeyValuePair<int, string>> Area_zone_parameters_list
        {
            get
            {
                return area_zone_parameters_list;
            }
            set
            {
                area_zone_parameters_list = value;
                On_property_changed("Area_zone_parameters_list");
            }
        }

        /// <summary>
        /// Selected area for the main zone. Send_area_zone_parameters sends only Key, while
        /// Check_alfa_default compares both Key and Value, so a pair with the right key but a
        /// different label fails the check.
        /// </summary>
        public KeyValuePair<int, string> Zone_area_main_parameter_selected
        {
            get
            {
                return zone_area_main_parameter_selected;
            }
            set
            {
                zone_area_main_parameter_selected = value;
                On_property_changed("Zone_area_main_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_a_parameter_selected
        {
            get
            {
                return zone_area_a_parameter_selected;
            }
            set
            {
                zone_area_a_parameter_selected = value;
                On_property_changed("Zone_area_a_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_b_parameter_selected
        {
            get
            {
                return zone_area_b_parameter_selected;
            }
            set
            {
                zone_area_b_parameter_selected = value;
                On_property_changed("Zone_area_b_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_subzone_1_parameter_selected
        {
            get
            {
                return zone_area_subzone_1_parameter_selected;
            }
            set
            {
                zone_area_subzone_1_parameter_selected = value;
                On_property_changed("Zone_area_subzone_1_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_subzone_2_parameter_selected
        {
            get
            {
                return zone_area_subzone_2_parameter_selected;
            }
            set
            {
                zone_area_subzone_2_parameter_selected = value;
                On_property_changed("Zone_area_subzone_2_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_subzone_3_parameter_selected
        {
            get
            {
                return zone_area_subzone_3_parameter_selected;
            }
            set
            {
                zone_area_subzone_3_parameter_selected = value;
                On_property_changed("Zone_area_subzone_3_parameter_selected");
            }
        }

        public KeyValuePair<int, string> Zone_area_subzone_4_parameter_selected
        {
            get
            {
                return zone_area_subzone_4_parameter_selected;
            }
            set
            {
                zone_area_subzone_4_parameter_selected = value;
                On_property_changed("Zone_area_subzone_4_parameter_selected");
            }
        }



        /// <summary>
        /// Time of day that Send_date_time adds to the date part of Date_to_robot.
        /// </summary>
        public TimeSpan Time_to_robot
        {
            get
            {
                return time_to_robot;
            }

            set
            {
                time_to_robot = value;
                On_property_changed("Time_to_robot");
            }
        }

        public DateTime Date_to_robot
        {
            get
            {
                return date_to_robot;
            }

            set
            {
                date_to_robot = value;
                On_property_changed("Date_to_robot");
            }
        }

        /// <summary>
        /// Filled from the GSM enable parameter on readback. Alfa_defaults writes 1 to that
        /// parameter, and Check_alfa_default expects exactly 1 here.
        /// </summary>
        public int Eeprom_gsm_enable
        {
            get
            {
                return eeprom_gsm_enable;
            }

            set
            {
                eeprom_gsm_enable = value;
                On_property_changed("Eeprom_gsm_enable");
            }
        }

        /// <summary>
        /// Filled from the debug bitmap parameter on readback. Check_alfa_default requires it to
        /// equal DEBUG_BITMAP_ROBOT_NAVGTION, so any other bit being set makes the check fail.
        /// </summary>
        public int Eeprom_debug_enable
        {
            get
            {
                return eeprom_debug_enable;
            }

            set
            {
                eeprom_debug_enable = value;
                On_property_changed("Eeprom_debug_enable");
            }
        }


        /// <summary>
        /// Entry-point distance for subzone 1, stored in a static field.
        /// Send_subzone_entery_point_distance sends it with index 0, and subzones 2 to 4 follow
        /// with indices 1 to 3.
        /// </summary>
        public int Sub_zone_1_distance
        {
            get { return sub_zone_1_distance; }
            set
            {
                sub_zone_1_distance = value;
                On_property_changed("Sub_zone_1_distance");
            }
        }

        public int Sub_zone_2_distance
        {
            get { return sub_zone_2_distance; }
            set
            {
                sub_zone_2_distance = value;
                On_property_changed("Sub_zone_2_distance");
            }
        }

        public int Sub_zone_3_distance
        {
            get { return sub_zone_3_distance; }
            set
            {
                sub_zone_3_distance = value;
                On_property_changed("Sub_zone_3_distance");
            }
        }

        public int Sub_zone_4_distance
        {
            get { return sub_zone_4_distance; }
            set
            {
                sub_zone_4_distance = value;
                On_property_changed("Sub_zone_4_distance");
            }
        }

        private TimeSpan time_to_robot;
        private DateTime date_to_robot;

        private int eeprom_gsm_enable;
        private int eeprom_debug_enable;

        /// <summary>
        /// Static like the other shared settings, so every instance reads and sends the same four
        /// distances.
        /// </summary>
        static int sub_zone_1_distance;
        static int sub_zone_2_distance;
        static int sub_zone_3_distance;
        static int sub_zone_4_distance;

        /// <summary>
        /// Math.Pow returns a double, but 2 to the 11th is exact, so the int cast gives 2048 with
        /// no rounding.
        /// </summary>
        public int DEBUG_BITMAP_ROBOT_NAVGTION = (int)Math.Pow(2, 11); // just navigation on console: 0x800

        /// <summary>
        /// Runs for every event Publisher raises and routes it by runtime type. The first matching
        /// test wins, and events of any other type are ignored.
        /// </summary>
        private void Process_event_core(Object sender, BaseEventArgs event_to_process)
        {
            if (event_to_process is ConnectedRobotChangeEvent)
            {
                Handle_selected_robot_change_event(event_to_process as ConnectedRobotChangeEvent);
            }
            else if (event_to_process is EepromParametersResponseEvent)
            {
                Handle_eeprom_parameters_response_event(event_to_process as EepromParametersResponseEvent);
            }
            else if (event_to_process is GeneralEvent)
            {
                Handle_factory_default_event(event_to_process as GeneralEvent);
            }
        }

        private void Handle_selected_robot_change_event(ConnectedRobotChangeEvent selected_robot_change_event)
        {
            switch (selected_robot_change_event.Robot_type)
            {
                case GlobalVariables.RobotType.PANERA_V12:
                    break;

                case GlobalVariables.RobotType.PANERA_V127:
                    break;

                case GlobalVariables.RobotType.PANERA_V128:
                    break;

                case GlobalVariables.RobotType.PANERA_V13:
                    
                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Only a Factory_default of true sets the event. The null test comes first because the
        /// value is nullable, and null or false is ignored, which leaves Alfa_defaults to give up
        /// after its 100 ms wait.
        /// </summary>
        public void Handle_factory_default_event(GeneralEvent general_event)
        {         
            if (general_event.Factory_default != null && (bool)general_event.Factory_default)
            {
                Incoming_factory_deafult_software_auto_reset_event.Set();
            }
        }

        /// <summary>
        /// Acts only on a reply to a request for all parameters that also reports every parameter
        /// returned; any other reply leaves the properties untouched. Each value is found by
        /// parameter name and assigned through the property setters so bindings update.
        /// settings_recived is set last, so Alfa_defaults' loop sees true only after every property
        /// has been refreshed.
        /// </summary>
        private void Handle_eeprom_parameters_response_event(EepromParametersResponseEvent eeprom_parameter_response_event)
        {
            if (eeprom_parameter_response_event.All_params_requested)
            {
                if (eeprom_parameter_response_event.All_params_returned != null && (bool)eeprom_parameter_response_event.All_params_returned)
                {
                    // The raw value is cast straight to the enum, so 24, 84 and 168 become High,
                    // Med and Low.
                    Mowing_Ferquecy_Main = (MowingFerquecy)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN").Parameter_value;
                    Mowing_Ferquecy_A = (MowingFerquecy)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A").Parameter_value;
                    Mowing_Ferquecy_B = (MowingFerquecy)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B").Parameter_value;

                    // BitArray's bit 0 is the least significant bit of the byte. Worked example: a
                    // byte of 0x41 sets bits 0 and 6, so only Monday and Sunday come out inactive.
                    // Bit 7 is never read.
                    BitArray Inactive_Bit_Array = new BitArray(new byte[1] { (byte) eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name ==  "API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY").Parameter_value});

                   
                    Inactive_days_sunday = Inactive_Bit_Array[6];            // Sunday 
                    Inactive_days_monday = Inactive_Bit_Array[0];            // Monday 
                    Inactive_days_tuesday = Inactive_Bit_Array[1];           // Tuesday 
                    Inactive_days_wednesday = Inactive_Bit_Array[2];         // Wednesday;
                    Inactive_days_thursday = Inactive_Bit_Array[3];          // Thursday;
                    Inactive_days_friday = Inactive_Bit_Array[4];            // Friday;
                    Inactive_days_saturday = Inactive_Bit_Array[5];          // Saturday;

                    Program_enable_main = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN").Parameter_value);
                    Program_enable_sperate_A = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A").Parameter_value);
                    Program_enable_sperate_B = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B").Parameter_value);
                    Program_enable_subzone_1 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1").Parameter_value);
                    Program_enable_subzone_2 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2").Parameter_value);
                    Program_enable_subzone_3 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3").Parameter_value);
                    Program_enable_subzone_4 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4").Parameter_value);

                    // The stored value is a count of minutes since midnight, passed as the minutes
                    // argument, which TimeSpan carries over into hours. For example, 360 gives
                    // 06:00 and 1380 gives 23:00.
                    Inactive_hours_1_selected_start = new TimeSpan(0, (int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM").Parameter_value, 0);//h:m:s
                    Inactive_hours_1_selected_end = new TimeSpan(0, (int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO").Parameter_value, 0);
                    Inactive_hours_2_selected_start = new TimeSpan(0, (int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM").Parameter_value, 0);
                    Inactive_hours_2_selected_end = new TimeSpan(0, (int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO").Parameter_value, 0);

                    Inactive_hours_1 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1").Parameter_value);
                    Inactive_hours_2 = Convert.ToBoolean(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2").Parameter_value);

                    // The key is the raw EEPROM value, and the label is looked up in
                    // Area_zone_parameters_list. A raw value that is not a key from 0 to 37 gets
                    // a null label, and the rest of this handler still runs.
                    Zone_area_main_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_a_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_A").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_A").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_b_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_B").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_B").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_subzone_1_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_subzone_2_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_subzone_3_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());
                    Zone_area_subzone_4_parameter_selected = new KeyValuePair<int, string>((int)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4").Parameter_value, Area_zone_parameters_list.Where(kvp => kvp.Key == eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4").Parameter_value).Select(kvp => kvp.Value).FirstOrDefault());

                    // Convert.ToInt32 keeps the raw number so Check_alfa_default can compare it
                    // with exact values.
                    Eeprom_gsm_enable = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENABLE_GSM").Parameter_value);
                    Eeprom_debug_enable = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP").Parameter_value);

                    // Written through the properties, which store into the static fields shared by
                    // every instance.
                    Sub_zone_1_distance = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1").Parameter_value);
                    Sub_zone_2_distance = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2").Parameter_value);
                    Sub_zone_3_distance = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3").Parameter_value);
                    Sub_zone_4_distance = Convert.ToInt32(eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4").Parameter_value);

                    Signal_type_selected = (SignalType)eeprom_parameter_response_event.Eeprom_param_values.Find(a => a.Parameter_name == "API_EEPROM_PARAM_ID_ACTIVE_WIRE_SIGNAL_TYPE_ID").Parameter_value;
                    settings_recived = true;
                }
            }
        }

        /// <summary>
        /// Pushes the schedule in a fixed order: one inactive_time_set message with the days and
        /// windows, ten EEPROM writes for the program enables and mowing frequencies, then the
        /// areas and subzone distances through their own methods. While connected no await is
        /// reached, so the whole method runs synchronously on the caller, sleeps included. When
        /// Alfa_defaults calls it, every send has been issued before it returns.
        /// </summary>
        private async void Send_parameters(Boolean get_settings = false)
        {
            if (Robot_connected)
            {

                // Monday comes first and Sunday last, the same order in which the readback handler
                // reads bits 0 to 6 of the day byte.
                inactive_array = new bool[]
                    {
                  Inactive_days_monday, Inactive_days_tuesday, Inactive_days_wednesday, Inactive_days_thursday,  Inactive_days_friday, Inactive_days_saturday, Inactive_days_sunday
                    };
                byte inactive_bitmap = (byte)GlobalFunctions.Convert_bool_array_to_bitmap(inactive_array);

                // Minutes since midnight: 06:00 gives 0 + 60 * 6 = 360, and 23:00 gives 1380. Days
                // are not included, and the largest time of day, 23:59, gives 1439, well within
                // short range.
                var inactive_hours_1_start_value = (short)(Inactive_hours_1_selected_start.Minutes + 60 * Inactive_hours_1_selected_start.Hours);

                var inactive_hours_1_end_value = (short)(Inactive_hours_1_selected_end.Minutes + 60 * Inactive_hours_1_selected_end.Hours);

                var inactive_hours_2_start_value = (short)(Inactive_hours_2_selected_start.Minutes + 60 * Inactive_hours_2_selected_start.Hours);

                var inactive_hours_2_end_value = (short)(Inactive_hours_2_selected_end.Minutes + 60 * Inactive_hours_2_selected_end.Hours);

                // Payload order is the day byte, the window 1 enable byte, its start and end, the
                // window 2 enable byte, then its start and end. Each short adds the bytes that
                // Convert_short_value_to_byte_array returns.
                var parameters = new List<byte>();

                parameters.Add(inactive_bitmap);
                parameters.Add(Inactive_hours_1 ? (byte)1 : (byte)0);
                parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(inactive_hours_1_start_value));
                parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(inactive_hours_1_end_value));
                parameters.Add(Inactive_hours_2 ? (byte)1 : (byte)0);
                parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(inactive_hours_2_start_value));
                parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(inactive_hours_2_end_value));

                // Sent with retry off and a 500 ms timeout. The 50 ms sleeps after this call and
                // after each EEPROM write space the requests apart, holding the calling thread for
                // 500 ms in all within this method.
                Manager.Robot_miscellaneous("inactive_time_set", parameters, false, 500);
                Thread.Sleep(50);
                // Convert.ToUInt32 turns each enable into 1 or 0. Every write looks up its
                // parameter index by name through Get_index_of_enum_value.
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN", ""), data: Convert.ToUInt32(Program_enable_main), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A", ""), data: Convert.ToUInt32(Program_enable_sperate_A), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B", ""), data: Convert.ToUInt32(Program_enable_sperate_B), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1", ""), data: Convert.ToUInt32(Program_enable_subzone_1), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2", ""), data: Convert.ToUInt32(Program_enable_subzone_2), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3", ""), data: Convert.ToUInt32(Program_enable_subzone_3), retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4", ""), data: Convert.ToUInt32(Program_enable_subzone_4), retry: false, timeout: 1000);
                Thread.Sleep(50);
                // The byte cast sends the enum's value, 24, 84 or 168, and keeps only the low 8
                // bits of anything larger.
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN", ""), data: (byte)mowing_ferquecy_main_selected, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A", ""), data: (byte)mowing_ferquecy_a_selected, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B", ""), data: (byte)mowing_ferquecy_b_selected, retry: false, timeout: 1000);
                // Both methods check the connection themselves. While connected, each runs to
                // completion before returning, adding its own sends after the schedule.
                Send_area_zone_parameters();
                Send_subzone_entery_point_distance();
                
                // Passing true means the caller requests the settings itself, as Alfa_defaults
                // does after all its writes. Otherwise a readback is requested here so the
                // properties refresh from the robot.
                if (!get_settings)
                    Get_parameters();
            }
            else
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send weekly setting failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);

        }

        /// <summary>
        /// Returns true only when every property equals what Alfa_defaults assigns, GSM is enabled
        /// as 1, and the debug bitmap is exactly DEBUG_BITMAP_ROBOT_NAVGTION. It is called only
        /// after a fresh readback has overwritten the properties, so it checks the robot's stored
        /// values, not the locally assigned ones. Area labels are compared too; the readback takes
        /// them from Area_zone_parameters_list, where key 37 is 4800-5000 and key 1 is 0-50.
        /// </summary>
        private Boolean Check_alfa_default()
        {
            if ((((((((!Inactive_days_monday) && (!Inactive_days_tuesday) && (!Inactive_days_wednesday) && (!Inactive_days_thursday) && (!Inactive_days_friday) && (!Inactive_days_saturday)) && ((!Inactive_days_sunday))))))
            && (((Program_enable_main) && (!Program_enable_sperate_A) && (!Program_enable_sperate_B) && (!Program_enable_subzone_1) && (!Program_enable_subzone_2) && (!Program_enable_subzone_3)) && (!Program_enable_subzone_4)))
            && ((Inactive_hours_1) && (!Inactive_hours_2))
            && ((Inactive_hours_1_selected_start == new TimeSpan(23, 0, 0)) && (Inactive_hours_1_selected_end == new TimeSpan(6, 0, 0)) && (Inactive_hours_2_selected_start == new TimeSpan(0, 0, 0)) && (Inactive_hours_2_selected_end == new TimeSpan(0, 0, 0)))              
              && ((((Mowing_Ferquecy_Main == MowingFerquecy.High) && (Mowing_Ferquecy_A == MowingFerquecy.Med) && (Mowing_Ferquecy_B == MowingFerquecy.Med))))
             && ((Zone_area_main_parameter_selected.Key == 37 && Zone_area_main_parameter_selected.Value == "4800-5000")  && (Zone_area_a_parameter_selected.Key == 1 && Zone_area_a_parameter_selected.Value == "0-50") && (Zone_area_b_parameter_selected.Key == 1 && Zone_area_b_parameter_selected.Value == "0-50") && (Zone_area_subzone_1_parameter_selected.Key == 1 && Zone_area_subzone_1_parameter_selected.Value == "0-50")  && (Zone_area_subzone_2_parameter_selected.Key == 1 && Zone_area_subzone_2_parameter_selected.Value == "0-50") && (Zone_area_subzone_3_parameter_selected.Key == 1 && Zone_area_subzone_3_parameter_selected.Value == "0-50") && (Zone_area_subzone_4_parameter_selected.Key == 1 && Zone_area_subzone_4_parameter_selected.Value == "0-50"))
              && ((Eeprom_gsm_enable == 1) && (Eeprom_debug_enable == DEBUG_BITMAP_ROBOT_NAVGTION))
              ) 
                return true;
            else
                return false;

        }


        /// <summary>
        /// Requests one subzone's entry-point distance by a fixed EEPROM index chosen from
        /// Sub_zone_type_selected: subzone 1 reads index 13, 2 reads 14, 3 reads 15 and 4 reads 16.
        /// A value outside the four members matches no case, and nothing is sent.
        /// </summary>
        private async void Get_zone_distance()
        {
            if (Robot_connected)
            {
      
                switch (sub_zone_type_selected)
                {
                    case SubZoneType.Zone_subzone_1:
                        Manager.Get_robot_eeprom_parameter_by_index(13, (byte)TestValueType.INTEGER, false);
                        break;
                    case SubZoneType.Zone_subzone_2:
                        Manager.Get_robot_eeprom_parameter_by_index(14, (byte)TestValueType.INTEGER, false);
                        break;
                    case SubZoneType.Zone_subzone_3:
                        Manager.Get_robot_eeprom_parameter_by_index(15, (byte)TestValueType.INTEGER, false);
                        break;
                    case SubZoneType.Zone_subzone_4:
                        Manager.Get_robot_eeprom_parameter_by_index(16, (byte)TestValueType.INTEGER, false);
                        break;
                }                
            }
            else
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send distance zone failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);


        }
        /// <summary>
        /// Requests all settings without checking the connection. A complete reply reaches
        /// Handle_eeprom_parameters_response_event and refreshes the properties.
        /// </summary>
        private void Get_parameters()
        {
            Manager.Robot_enable_get_settings();
        }

        /// <summary>
        /// Writes only the Key of each selected area pair, as a uint, to the matching EEPROM
        /// parameter, with 50 ms gaps between writes. A pair that was never selected has the
        /// default key 0.
        /// </summary>
        private async void Send_area_zone_parameters()
        {
            if (Robot_connected)
            {
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN", ""), data: (uint)Zone_area_main_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_A", ""), data: (uint)Zone_area_a_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_B", ""), data: (uint)Zone_area_b_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1", ""), data: (uint)Zone_area_subzone_1_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2", ""), data: (uint)Zone_area_subzone_2_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3", ""), data: (uint)Zone_area_subzone_3_parameter_selected.Key, retry: false, timeout: 1000);
                Thread.Sleep(50);
                Manager.Set_robot_eeprom_param(index: Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4", ""), data: (uint)Zone_area_subzone_4_parameter_selected.Key, retry: false, timeout: 1000);
            }
            else
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send area zone settings failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);


        }

        /// <summary>
        /// Sends the same settings request as Get_parameters, but only while connected; otherwise
        /// the user sees a message instead.
        /// </summary>
        private async void Get_area_zone_parameters()
        {
            if (Robot_connected)
            {
                Manager.Robot_enable_get_settings();
            }
            else
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Get area zone parameters failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);

        }

        /// <summary>
        /// Opens a process dialog and passes Alfa_defaults to it as the callback. Every branch of
        /// Alfa_defaults closes this dialog itself before showing its result.
        /// </summary>
        private async void Alfa_default()
        {
            await Open_message_dialog(GuiVariables.DialogType.Process, "Alpha Default", "Please wait...", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, () => Alfa_defaults());
        }
        /// <summary>
        /// Clears settings_recived, assigns the default values, and factory-resets the robot,
        /// waiting up to 100 ms for its reply. After 3 s it writes GSM enable, the date and time,
        /// the areas, the schedule and the debug bitmap, pausing between each. It then polls for a
        /// full readback for up to 100 s before comparing it with the defaults.
        /// </summary>
        private async void Alfa_defaults()
        {
            if (Instance.Robot_connected)
            {
                // Cleared before anything is sent, so the poll below can succeed only on a
                // readback that completes during this run.
                settings_recived = false;

                Inactive_days_monday = false;
                Inactive_days_tuesday = false;
                Inactive_days_wednesday = false;
                Inactive_days_thursday = false;
                Inactive_days_friday = false;
                Inactive_days_saturday = false;
                Inactive_days_sunday = false;
                Program_enable_main = true;
                Program_enable_sperate_A = false;
                Program_enable_sperate_B = false;
                Program_enable_subzone_1 = false;
                Program_enable_subzone_2 = false;
                Program_enable_subzone_3 = false;
                Program_enable_subzone_4 = false;
                Inactive_hours_1 = true;
                Inactive_hours_2 = false;
                Inactive_hours_1_selected_start = new TimeSpan(23, 0, 0);
                Inactive_hours_1_selected_end = new TimeSpan(6, 0, 0);
                Inactive_hours_2_selected_start = new TimeSpan(0, 0, 0);
                Inactive_hours_2_selected_end = new TimeSpan(0, 0, 0);
                Mowing_Ferquecy_Main = MowingFerquecy.High;
                Mowing_Ferquecy_A = MowingFerquecy.Med;
                Mowing_Ferquecy_B = MowingFerquecy.Med;
                Zone_area_main_parameter_selected = new KeyValuePair<int, string>(37, "4800-5000");
                Zone_area_a_parameter_selected  = new KeyValuePair<int, string>(1, "0-50");
                Zone_area_b_parameter_selected  = new KeyValuePair<int, string>(1, "0-50");
                Zone_area_subzone_1_parameter_selected = new KeyValuePair<int, string>(1, "0-50");
                Zone_area_subzone_2_parameter_selected = new KeyValuePair<int, string>(1, "0-50");
                Zone_area_subzone_3_parameter_selected = new KeyValuePair<int, string>(1, "0-50");
                Zone_area_subzone_4_parameter_selected = new KeyValuePair<int, string>(1, "0-50");

                // Only PANERA_V128 goes through the factory-default sequence. For other robot
                // types, only the properties above change, nothing is sent, and the dialog says so.
                if (Manager.Robot_api.Robot_type == GlobalVariables.RobotType.PANERA_V128)
                {
                    Manager.Robot_factory_default(RobotAPI.FactoryDefaultType.FACTORY_DEFAULT_STANDARD, true, 5000);

                    // Goes on only if Handle_factory_default_event has set the event, either
                    // before this wait or within its 100 ms. A successful WaitOne already returns
                    // an AutoResetEvent to non-signaled, and Reset leaves it that way for the next
                    // run.
                    if (Incoming_factory_deafult_software_auto_reset_event.WaitOne(100))
                    {
                        Incoming_factory_deafult_software_auto_reset_event.Reset();
                        // A fixed 3 s pause after the factory reset, before any further writes.
                        Thread.Sleep(3000);                      
                        // Convert.ToByte(true) is 1, the same value Check_alfa_default later
                        // expects in Eeprom_gsm_enable.
                        Manager.Set_robot_eeprom_param(Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENABLE_GSM", ""), Convert.ToByte(true), false, 1000);
                        Thread.Sleep(100);
                        
                        // Called here with no argument, unlike Send_date_time, which passes the
                        // chosen date and time.
                        Manager.Set_robot_date_time();
                        Thread.Sleep(700);

                        Send_area_zone_parameters();
                        Thread.Sleep(700);

                        // Passing true skips the readback inside Send_parameters, so the only
                        // settings request is the one made after the debug bitmap is written.
                        // Send_parameters also resends the areas and subzone distances.
                        Send_parameters(true);
                        Thread.Sleep(700);
                        
                        // Writes 2048 as a uint. The readback later fills Eeprom_debug_enable from
                        // this bitmap parameter for the equality check.
                        Manager.Set_robot_debug_misc_bitmap((uint)DEBUG_BITMAP_ROBOT_NAVGTION);
                        Thread.Sleep(700);

                        Manager.Robot_enable_get_settings(); // update all settings
                        Stopwatch timer = new Stopwatch();
                        timer.Start();
                        // Loops without pausing until settings_recived turns true or 100000 ms
                        // pass. The request is repeated on any pass whose elapsed milliseconds are
                        // an exact multiple of 10000, such as 10000 or 20000. The loop holds this
                        // thread the whole time, so the readback has to be handled by code running
                        // on another thread.
                        while ((timer.ElapsedMilliseconds < 100000) && (!settings_recived))
                            if (timer.ElapsedMilliseconds % 10000 == 0) Manager.Robot_enable_get_settings();
                        // The process dialog is closed before the result message, with a 500 ms
                        // gap between the two.
                        await Close_message_dialog("Alfa_defaults");
                        await Task.Delay(500);

                        // If the readback never completed within the time limit, the user sees Get
                        // settings failed and no comparison is made.
                        if (settings_recived)
                        {
                            if (Check_alfa_default())
                                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send Alfa default successed after checked", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
                            else
                                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send Alfa default failed after checked", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
                        }
                        else
                            await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Get settings failed", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);

                    }else
                    {
                        await Close_message_dialog("Alfa_defaults");
                        await Task.Delay(500);
                        await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "factory deafult fail", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
                    }

                }
                else
                {
                    await Close_message_dialog("Alfa_defaults");
                    await Task.Delay(500);
                    await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send Alfa default failed. Robot type not supported", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
                }
            }
            else
            {
                // Reached before any default is applied: the connection is checked first, so no
                // property and no flag has changed.
                await Close_message_dialog("Alfa_defaults");
                await Task.Delay(500);
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send Alfa default failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
            }
         
        }

        /// <summary>
        /// Sends one COMMAND_SET_SUBZONE_ENTERY_POINT_DISTANCE message per subzone, four in all,
        /// with no pause between them. Any exception goes to Manager.Catch_exception rather than
        /// escaping this async void method.
        /// </summary>
        private async void Send_subzone_entery_point_distance()
        {
            try
            {
                // Reads Robot_connected from the singleton returned by Instance, not from this
                // instance.
                if (Instance.Robot_connected)
                {

                    // Counts 0 to 3 alongside the list and gives the first payload byte for each
                    // subzone.
                    int sub_zone_index = 0;
                    List<int> sub_zone_distance = new List<int>();
                    sub_zone_distance.Add(Sub_zone_1_distance);
                    sub_zone_distance.Add(Sub_zone_2_distance);
                    sub_zone_distance.Add(Sub_zone_3_distance);
                    sub_zone_distance.Add(Sub_zone_4_distance);

                    foreach (int sub_zone in sub_zone_distance)
                    {
                        List<int> parameters = new List<int>();
                        parameters.Add(sub_zone);

                        // BitConverter.GetBytes yields the int's four bytes in host order, which
                        // is least significant first when BitConverter.IsLittleEndian is true.
                        List<byte> bytes = parameters.SelectMany(x => BitConverter.GetBytes(x)).ToList();
                        List<byte> bytes_to_send = new List<byte>();

                        // Request data set subzone entery point to robot                  
                        bytes_to_send.Add((byte)sub_zone_index);
                        // Reversed so that, on a little-endian host, the distance goes most
                        // significant byte first. Worked example: subzone 2 with a distance of 300
                        // (0x0000012C) sends index 1, then 0x00, 0x00, 0x01, 0x2C.
                        for (int i = bytes.Count - 1; i >= 0; i--)
                        {
                            bytes_to_send.Add(bytes[i]);
                        }
                        // Sent with retry off and a 500 ms timeout, one message for each subzone.
                        Manager.Robot_api.Robot_send_miscellaneous((byte)GlobalVariables.PeripheralCommandID.COMMAND_SET_SUBZONE_ENTERY_POINT_DISTANCE, bytes_to_send, false, 500);
                        sub_zone_index++;
                    }
                }
                else
                    await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send subzone entery point distance failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);

            }
            catch (Exception ex)
            {
                Manager.Catch_exception(ex, "Send_subzone_entery_point_distance");
            }


        }

        /// <summary>
        /// Sends two bytes, the operation mode and the zone, without checking the connection and
        /// without any message to the user.
        /// </summary>
        private void Send_automatic_operation_mode()
        {
            List<byte> parameters = new List<byte>();
            parameters.Add((byte)Automatic_operation_mode_selected);
            // The enum's numeric value is sent, so the main zone sends 0 and subzones 1 to 4 send
            // 3 to 6.
            parameters.Add((byte)Sub_zone_Automatic_operation_mode_selected);
            Manager.Robot_api.Robot_send_api_message((byte)GlobalVariables.PeripheralCommandID.API_REQUEST_SET_ROBOT_AUTOMATIC_OPERATION_MODE,parameters , 0, 0, false, 500);
         
        }

        private async void Send_date_time()
        {
            if (Robot_connected)
            {
                // Adds the chosen time to the date at midnight: a date plus 14:30 gives that day
                // at 14:30, and a Time_to_robot of 24 hours or more rolls into the following day.
                // The success dialog appears as soon as Set_robot_date_time returns.
                DateTime date_time = date_to_robot.Date + this.Time_to_robot;
                Manager.Set_robot_date_time(date_time);
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send date time successed", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);
            }
            else
                await RobotDiagnosticTestViewModel.Instance.Open_message_dialog(GuiVariables.DialogType.Custom, "", "Send date time failed. Robot disconnected", null, null, DialogsUserButton.Ok, DialogsUserButton.None, 15, 15, null);

        }

        /// <summary>
        /// Builds 38 pairs whose keys equal their list positions, 0 to 37. The ranges step by 50 up
        /// to key 10, by 100 from key 11 to 19, and by 200 from key 20 to 37; keys 0 and 1 both
        /// cover 0-50. The readback handler looks labels up here by key, and Alfa_defaults and
        /// Check_alfa_default rely on keys 1 and 37 having the labels they use.
        /// </summary>
        private void Init_area_zone_parameters_list()
        {
            // Assigned through the property so that a change notification is raised for the new
            // list.
            Area_zone_parameters_list = new List<KeyValuePair<int, string>>();
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(0, "Deafult 0-50"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(1, "0-50"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(2, "50-100"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(3, "100-150"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(4, "150-200"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(5, "200-250"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(6, "250-300"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(7, "300-350"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(8, "350-400"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(9, "400-450"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(10, "450-500"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(11, "500-600"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(12, "600-700"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(13, "700-800"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(14, "800-900"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(15, "900-1000"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(16, "1000-1100"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(17, "1100-1200"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(18, "1200-1300"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(19, "1300-1400"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(20, "1400-1600"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(21, "1600-1800"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(22, "1800-2000"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(23, "2000-2200"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(24, "2200-2400"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(25, "2400-2600"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(26, "2600-2800"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(27, "2800-3000"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(28, "3000-3200"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(29, "3200-3400"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(30, "3400-3600"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(31, "3600-3800"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(32, "3800-4000"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(33, "4000-4200"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(34, "4200-4400"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(35, "4400-4600"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(36, "4600-4800"));
            Area_zone_parameters_list.Add(new KeyValuePair<int, string>(37, "4800-5000"));
        }

    }
}
