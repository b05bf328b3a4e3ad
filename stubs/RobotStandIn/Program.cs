// Stand-in for the robot and its BLE bridge, a device that can't be had here: a console program
// that plays both on its standard input and output with the robot link's frames (Server.Frame).
// Arguments: its robot type (a GlobalVariables.RobotType name), then its IR front and rear
// detection (0 or 1). It holds an EEPROM table with factory values of its own, keeps the date and
// time, the automatic operation mode and the debug flag that it is sent, and sends telemetry each
// second. Every answer comes from that state.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Server;
using static Server.GlobalVariables;

namespace RobotStandIn
{
    public static class Program
    {
        private static readonly object output_lock = new object();
        private static Stream output;
        private static RobotType robot_type;
        private static uint[] eeprom = Factory_values();
        private static DateTime robot_date_time;
        private static byte automatic_operation_mode;
        private static byte automatic_operation_zone;
        private static bool debug_enabled;

        public static void Main(string[] args)
        {
            robot_type = (RobotType)Enum.Parse(typeof(RobotType), args[0], true);
            byte[] telemetry = { byte.Parse(args[1]), byte.Parse(args[2]) };
            output = Console.OpenStandardOutput();
            new Thread(() =>
            {
                while (true)
                {
                    Send(PeripheralCommandID.API_RESPONSE_TELEMETRY, telemetry);
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();

            // Each request is answered with its own id; the program's end of the link closing ends
            // the stand-in.
            Stream input = Console.OpenStandardInput();
            Frame frame_reader = new Frame();
            byte[] data = new byte[1024];
            int count;
            while ((count = input.Read(data, 0, data.Length)) > 0)
                foreach (Frame frame in frame_reader.Read(data, count))
                    Send((PeripheralCommandID)frame.Message_id, Answer(frame));
        }

        private static uint[] Factory_values()
        {
            uint[] values = new uint[Enum.GetValues(typeof(EepromParameterId)).Length];
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN] = 1;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1] = 1;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM] = 22 * 60;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO] = 7 * 60;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN] = 84;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A] = 168;
            values[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B] = 168;
            for (int i = (int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN; i <= (int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4; i++)
                values[i] = 10;
            return values;
        }

        private static byte[] Answer(Frame frame)
        {
            byte[] parameters = frame.Payload;
            switch ((PeripheralCommandID)frame.Message_id)
            {
                case PeripheralCommandID.API_REQUEST_GET_ROBOT_TYPE:
                    return new[] { (byte)robot_type };
                case PeripheralCommandID.API_REQUEST_SET_EEPROM_PARAM:
                    eeprom[parameters[0]] = Frame.Bytes_to_uint(parameters, 1);
                    break;
                case PeripheralCommandID.API_REQUEST_GET_EEPROM_PARAM:
                    return Entry(parameters[0]);
                case PeripheralCommandID.API_REQUEST_GET_ALL_SETTINGS:
                    return Enumerable.Range(0, eeprom.Length).SelectMany(Entry).ToArray();
                case PeripheralCommandID.API_REQUEST_FACTORY_DEFAULT:
                    eeprom = Factory_values();
                    break;
                case PeripheralCommandID.API_REQUEST_SET_DATE_TIME:
                    robot_date_time = new DateTime(2000 + parameters[0], parameters[1], parameters[2], parameters[3], parameters[4], parameters[5]);
                    Console.Error.WriteLine("Robot date and time: " + robot_date_time.ToString("yyyy-MM-dd HH:mm:ss"));
                    break;
                case PeripheralCommandID.API_REQUEST_MISCELLANEOUS:
                    Miscellaneous(parameters);
                    break;
                case PeripheralCommandID.API_REQUEST_SET_ROBOT_AUTOMATIC_OPERATION_MODE:
                    automatic_operation_mode = parameters[0];
                    automatic_operation_zone = parameters[1];
                    Console.Error.WriteLine("Automatic operation mode " + automatic_operation_mode + " in zone " + automatic_operation_zone);
                    break;
                case PeripheralCommandID.API_REQUEST_DEBUG_ENABLE:
                    debug_enabled = parameters[0] != 0;
                    Console.Error.WriteLine("Debug " + (debug_enabled ? "enabled" : "disabled"));
                    break;
            }
            return new byte[0];
        }

        private static void Miscellaneous(byte[] parameters)
        {
            switch ((PeripheralCommandID)parameters[0])
            {
                case PeripheralCommandID.COMMAND_INACTIVE_TIME_SET:
                    // Day bitmap, slot 1 enable, start 1, end 1, slot 2 enable, start 2, end 2; each
                    // time in minutes after midnight, most significant byte first.
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY] = parameters[1];
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1] = parameters[2];
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM] = (uint)(parameters[3] << 8 | parameters[4]);
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO] = (uint)(parameters[5] << 8 | parameters[6]);
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2] = parameters[7];
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM] = (uint)(parameters[8] << 8 | parameters[9]);
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO] = (uint)(parameters[10] << 8 | parameters[11]);
                    break;
                case PeripheralCommandID.COMMAND_SET_SUBZONE_ENTERY_POINT_DISTANCE:
                    // Subzone index from 0, then the distance in four bytes, most significant first.
                    eeprom[(int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1 + parameters[1]] = Frame.Bytes_to_uint(parameters, 2);
                    break;
            }
        }

        private static byte[] Entry(int index)
        {
            return new[] { (byte)index }.Concat(Frame.Uint_to_bytes(eeprom[index])).ToArray();
        }

        private static void Send(PeripheralCommandID message_id, byte[] payload)
        {
            byte[] frame = Frame.Build((byte)message_id, payload);
            lock (output_lock)
            {
                output.Write(frame, 0, frame.Length);
                output.Flush();
            }
        }
    }
}
