using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Server.Events;
using static Server.GlobalVariables;

namespace Server
{
    /// <summary>
    /// Holds the link to the robot, a COM port or the BLE bridge process, sends the program's
    /// messages over it and raises the robot's answers through Publisher. Also keeps the error log
    /// and the texts of the default language.
    /// </summary>
    public static class Manager
    {
        public static UserType User_type { get; set; }
        public static RobotAPI Robot_api { get; } = new RobotAPI();

        /// <summary>
        /// True from the robot's answer to the type request until the link closes.
        /// </summary>
        public static bool Robot_connected { get; private set; }

        /// <summary>
        /// Set when the link's reader thread has ended; set from the start, when none runs.
        /// </summary>
        public static AutoResetEvent Close_app_auto_reset_event = new AutoResetEvent(true);

        /// <summary>
        /// The telemetry frame carries one byte for each of these fields, in this order.
        /// </summary>
        public static readonly string[] Telemetry_fields = { "ds_ir_detect_front", "ds_ir_detect_rear" };
        public static Dictionary<string, int> Telemetry_data_dictionary = Telemetry_fields.Select((name, index) => new { name, index }).ToDictionary(field => field.name, field => field.index);

        /// <summary>
        /// The last message that the robot sent of each id, at the index of the id.
        /// </summary>
        public static List<ResponseInfoType> Response_info = Enum.GetValues(typeof(PeripheralCommandID)).Cast<object>().Select(id => new ResponseInfoType()).ToList();

        private static SerialPort com_port;
        private static Process ble_java_script_process;
        private static Stream link_writer;
        private static volatile bool link_closing;
        private static readonly object send_lock = new object();
        private static readonly AutoResetEvent answer_auto_reset_event = new AutoResetEvent(false);
        private static volatile int awaited_message_id = -1;
        private static int awaited_length;

        private static readonly object excel_lock = new object();
        private static StreamWriter excel_file;
        private static readonly Dictionary<string, string> app_translations = new Dictionary<string, string>();

        // ------------- The link -------------

        /// <summary>
        /// Opens the COM port that the setting Robot_com_port names or, when it is empty, starts the
        /// BLE bridge from the setting Ble_java_script_command, then asks the robot its type. No
        /// link or no answer leaves the program disconnected.
        /// </summary>
        public static void Connect_robot()
        {
            try
            {
                Stream link_reader;
                string com_port_name = ConfigurationManager.AppSettings["Robot_com_port"];
                if (!string.IsNullOrEmpty(com_port_name))
                {
                    com_port = new SerialPort(com_port_name, 115200);
                    com_port.Open();
                    link_reader = link_writer = com_port.BaseStream;
                }
                else
                {
                    // The program's path may stand beside the exe or be found on PATH.
                    string[] command = ConfigurationManager.AppSettings["Ble_java_script_command"].Split(new[] { ' ' }, 2);
                    string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, command[0]);
                    ProcessStartInfo start_info = new ProcessStartInfo(File.Exists(program) ? program : command[0], command.Length > 1 ? command[1] : "")
                    {
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true
                    };
                    ble_java_script_process = Process.Start(start_info);
                    link_reader = ble_java_script_process.StandardOutput.BaseStream;
                    link_writer = ble_java_script_process.StandardInput.BaseStream;
                }
                link_closing = false;
                Close_app_auto_reset_event.Reset();
                new Thread(() => Read_link(link_reader)) { IsBackground = true, Name = "Robot link" }.Start();
                Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_GET_ROBOT_TYPE, new List<byte>(), 0, 1, true, 2000);
            }
            catch (Exception ex)
            {
                Catch_exception(ex, "Connect_robot");
            }
        }

        private static void Read_link(Stream link_reader)
        {
            Frame frame_reader = new Frame();
            byte[] data = new byte[1024];
            try
            {
                int count;
                while ((count = link_reader.Read(data, 0, data.Length)) > 0)
                    foreach (Frame frame in frame_reader.Read(data, count))
                        Handle_frame(frame);
            }
            catch (Exception ex)
            {
                if (!link_closing) Catch_exception(ex, "Read_link");
            }
            Robot_connected = false;
            Close_app_auto_reset_event.Set();
        }

        private static void Handle_frame(Frame frame)
        {
            try
            {
                if (frame.Message_id < Response_info.Count)
                    Response_info[frame.Message_id].api_parameters = frame.Payload.Select(value => new ApiParameterType { parameter = value }).ToList();
                switch ((PeripheralCommandID)frame.Message_id)
                {
                    case PeripheralCommandID.API_REQUEST_GET_ROBOT_TYPE:
                        Robot_api.Robot_type = (RobotType)frame.Payload[0];
                        Robot_connected = true;
                        Publisher.Instance.Raise_event(new ConnectedRobotChangeEvent { Robot_type = Robot_api.Robot_type });
                        break;
                    case PeripheralCommandID.API_RESPONSE_TELEMETRY:
                        Publisher.Instance.Raise_event(new TelemetryResponseEvent { Response_info = Response_info, Telemetry_data_dictionary = Telemetry_data_dictionary });
                        break;
                    case PeripheralCommandID.API_REQUEST_GET_EEPROM_PARAM:
                    case PeripheralCommandID.API_REQUEST_GET_ALL_SETTINGS:
                        // Each entry is its index and a value of four bytes.
                        bool all_params = frame.Message_id == (byte)PeripheralCommandID.API_REQUEST_GET_ALL_SETTINGS;
                        List<EepromParamValue> values = new List<EepromParamValue>();
                        for (int i = 0; i + 5 <= frame.Payload.Length; i += 5)
                            values.Add(new EepromParamValue { Parameter_name = Enum.GetName(typeof(EepromParameterId), (int)frame.Payload[i]), Parameter_value = Frame.Bytes_to_uint(frame.Payload, i + 1) });
                        Publisher.Instance.Raise_event(new EepromParametersResponseEvent { All_params_requested = all_params, All_params_returned = all_params, Eeprom_param_values = values });
                        break;
                    case PeripheralCommandID.API_REQUEST_FACTORY_DEFAULT:
                        Publisher.Instance.Raise_event(new GeneralEvent { Factory_default = true });
                        break;
                }
            }
            catch (Exception ex)
            {
                Catch_exception(ex, "Handle_frame");
            }
            // The waiting send returns only after the answer's event above has been raised.
            if (frame.Message_id == awaited_message_id && (awaited_length == 0 || frame.Payload.Length == awaited_length))
                answer_auto_reset_event.Set();
        }

        /// <summary>
        /// Sends one frame and waits up to timeout ms for its answer; with retry, sends once more
        /// when none came. False when no link is open or no answer came.
        /// </summary>
        internal static bool Send_and_wait(byte message_id, byte[] payload, byte answer_message_id, byte answer_length, bool retry, int timeout)
        {
            lock (send_lock)
            {
                if (link_writer == null) return false;
                byte[] frame = Frame.Build(message_id, payload);
                awaited_length = answer_length;
                awaited_message_id = answer_message_id;
                answer_auto_reset_event.Reset();
                bool answered = false;
                try
                {
                    for (int attempt = retry ? 2 : 1; attempt > 0 && !answered; attempt--)
                    {
                        link_writer.Write(frame, 0, frame.Length);
                        link_writer.Flush();
                        answered = answer_auto_reset_event.WaitOne(timeout);
                    }
                }
                catch (Exception ex)
                {
                    Catch_exception(ex, "Send_and_wait", message_id);
                }
                awaited_message_id = -1;
                return answered;
            }
        }

        public static void Kill_ble_java_script_process()
        {
            if (ble_java_script_process == null) return;
            link_closing = true;
            link_writer = null;
            try
            {
                if (!ble_java_script_process.HasExited) ble_java_script_process.Kill();
            }
            catch (Exception ex)
            {
                Catch_exception(ex, "Kill_ble_java_script_process");
            }
            ble_java_script_process = null;
        }

        /// <summary>
        /// With app_closing, the read error that closing the port causes is not logged.
        /// </summary>
        public static void Close_com_port(bool app_closing)
        {
            if (com_port == null) return;
            link_closing = app_closing;
            link_writer = null;
            try
            {
                com_port.Close();
            }
            catch (Exception ex)
            {
                Catch_exception(ex, "Close_com_port");
            }
            com_port = null;
        }

        // ------------- Robot messages -------------

        public static bool Set_robot_eeprom_param(int index, uint data, bool retry, int timeout)
        {
            List<byte> parameters = new List<byte> { (byte)index };
            parameters.AddRange(Frame.Uint_to_bytes(data));
            return Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_SET_EEPROM_PARAM, parameters, 0, 0, retry, timeout);
        }

        public static bool Get_robot_eeprom_parameter_by_index(int index, byte value_type, bool retry, int timeout = 1000)
        {
            return Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_GET_EEPROM_PARAM, new List<byte> { (byte)index, value_type }, 0, 0, retry, timeout);
        }

        /// <summary>
        /// Asks for every EEPROM entry; the answer comes as one EepromParametersResponseEvent.
        /// </summary>
        public static bool Robot_enable_get_settings(bool retry = false, int timeout = 2000)
        {
            return Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_GET_ALL_SETTINGS, new List<byte>(), 0, 0, retry, timeout);
        }

        public static bool Robot_factory_default(RobotAPI.FactoryDefaultType factory_default_type, bool retry, int timeout)
        {
            return Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_FACTORY_DEFAULT, new List<byte> { (byte)factory_default_type }, 0, 0, retry, timeout);
        }

        public static bool Set_robot_date_time()
        {
            return Set_robot_date_time(DateTime.Now);
        }

        public static bool Set_robot_date_time(DateTime date_time)
        {
            List<byte> parameters = new List<byte> { (byte)(date_time.Year - 2000), (byte)date_time.Month, (byte)date_time.Day, (byte)date_time.Hour, (byte)date_time.Minute, (byte)date_time.Second };
            return Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_SET_DATE_TIME, parameters, 0, 0, false, 1000);
        }

        public static bool Set_robot_debug_misc_bitmap(uint bitmap)
        {
            return Set_robot_eeprom_param(Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP", ""), bitmap, false, 1000);
        }

        /// <summary>
        /// Sends the miscellaneous command named command_name (COMMAND_ plus the name, in any case).
        /// </summary>
        public static bool Robot_miscellaneous(string command_name, List<byte> parameters, bool retry, int timeout)
        {
            return Robot_api.Robot_send_miscellaneous((byte)Get_index_of_enum_value("PeripheralCommandID", command_name, "COMMAND_"), parameters, retry, timeout);
        }

        /// <summary>
        /// Sent only while a link is open; an unanswered message is logged under caller.
        /// </summary>
        public static void Robot_debug_enable(bool enable, string caller)
        {
            if (link_writer != null && !Robot_api.Robot_send_api_message((byte)PeripheralCommandID.API_REQUEST_DEBUG_ENABLE, new List<byte> { (byte)(enable ? 1 : 0) }, 0, 0, false, 500))
                Catch_exception(new TimeoutException("The robot did not answer debug enable"), caller);
        }

        // ------------- Names -------------

        /// <summary>
        /// The number of the member prefix + value_name, in any case, of the enum enum_name in
        /// GlobalVariables.
        /// </summary>
        public static int Get_index_of_enum_value(string enum_name, string value_name, string prefix)
        {
            return Convert.ToInt32(Enum.Parse(typeof(GlobalVariables).GetNestedType(enum_name), prefix + value_name, true));
        }

        /// <summary>
        /// The id of the message that device_type sends under message_name; the robot is the only
        /// device type, so every name is looked up among the robot's responses.
        /// </summary>
        public static int Get_api_message_id(string message_name, DeviceType device_type)
        {
            return Get_index_of_enum_value("PeripheralCommandID", message_name, "API_RESPONSE_");
        }

        // ------------- Texts and error log -------------

        /// <summary>
        /// Reads "App translations.csv" beside the exe: one text a line, its translation after the
        /// first comma.
        /// </summary>
        public static void Load_default_app_translations()
        {
            try
            {
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App translations.csv")))
                {
                    int comma = line.IndexOf(',');
                    if (comma > 0) app_translations[line.Substring(0, comma)] = line.Substring(comma + 1);
                }
            }
            catch (Exception ex)
            {
                Catch_exception(ex, "Load_default_app_translations");
            }
        }

        /// <summary>
        /// A text that the translations lack is returned as given.
        /// </summary>
        public static string Get_app_translation(string text)
        {
            return text != null && app_translations.TryGetValue(text, out string translation) ? translation : text;
        }

        /// <summary>
        /// Appends a row to "Error log.csv" beside the exe, which stays open until
        /// Release_excel_file.
        /// </summary>
        public static void Catch_exception(Exception ex, string function_name, int line = 0, string details = "")
        {
            lock (excel_lock)
            {
                try
                {
                    if (excel_file == null) excel_file = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error log.csv"), true);
                    string[] row = { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), function_name, line.ToString(), details, ex.GetType().Name, ex.Message };
                    excel_file.WriteLine(string.Join(",", row.Select(field => "\"" + (field ?? "").Replace("\"", "\"\"") + "\"")));
                    excel_file.Flush();
                }
                catch (Exception)
                {
                    // The error log is the last place an error can go.
                }
            }
        }

        public static void Release_excel_file()
        {
            lock (excel_lock)
            {
                excel_file?.Close();
                excel_file = null;
            }
        }
    }
}
