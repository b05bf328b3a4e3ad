using System;
using System.Collections.Generic;

namespace Server
{
    /// <summary>
    /// The types that the program and the robot share: robot types, users, dialog buttons and the
    /// ids that the robot link carries.
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// The number is the byte that the robot sends in its answer to the type request.
        /// </summary>
        public enum RobotType
        {
            UNKNOWN = 0,
            AVAKIN = 1,
            SHERPA_IRAY = 2,
            SHERPA_25G = 3,
            AMIGO = 4,
            FRIDA = 5,
            PANERA_V12 = 6,
            PANERA_V127 = 7,
            PANERA_V128 = 8,
            PANERA_V13 = 9
        }

        public enum UserType
        {
            Regular,
            Beta,
            Development
        }

        public enum DeviceType
        {
            ROBOT
        }

        public enum DialogsUserButton
        {
            None,
            Ok,
            Cancel
        }

        /// <summary>
        /// The message ids of the robot link, from 0 without gaps, so that Manager.Response_info
        /// holds each message at the index of its id. Every request is answered with its own id.
        /// The COMMAND_ ids travel inside API_REQUEST_MISCELLANEOUS as its first payload byte.
        /// </summary>
        public enum PeripheralCommandID
        {
            API_REQUEST_GET_ROBOT_TYPE,                     // answer: robot type
            API_RESPONSE_TELEMETRY,                         // robot to PC: one byte a telemetry field
            API_REQUEST_SET_EEPROM_PARAM,                   // index, value (4 bytes)
            API_REQUEST_GET_EEPROM_PARAM,                   // index, value type; answer: index, value (4 bytes)
            API_REQUEST_GET_ALL_SETTINGS,                   // answer: index, value (4 bytes) for every entry
            API_REQUEST_FACTORY_DEFAULT,                    // factory default type
            API_REQUEST_SET_DATE_TIME,                      // year - 2000, month, day, hour, minute, second
            API_REQUEST_MISCELLANEOUS,                      // command id, its parameters
            API_REQUEST_SET_ROBOT_AUTOMATIC_OPERATION_MODE, // mode, zone
            API_REQUEST_DEBUG_ENABLE,                       // 1 enables the debug output, 0 disables it
            COMMAND_INACTIVE_TIME_SET,
            COMMAND_SET_SUBZONE_ENTERY_POINT_DISTANCE
        }

        public enum TestValueType
        {
            INTEGER
        }

        /// <summary>
        /// The robot's EEPROM table: the number is the entry's index.
        /// </summary>
        public enum EepromParameterId
        {
            API_EEPROM_PARAM_ID_ENABLE_GSM = 0,
            API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP = 1,
            API_EEPROM_PARAM_ID_ACTIVE_WIRE_SIGNAL_TYPE_ID = 2,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY = 3,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1 = 4,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM = 5,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO = 6,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2 = 7,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM = 8,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO = 9,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN = 10,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A = 11,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B = 12,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1 = 13,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2 = 14,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3 = 15,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4 = 16,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN = 17,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A = 18,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B = 19,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1 = 20,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2 = 21,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3 = 22,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4 = 23,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN = 24,
            API_EEPROM_PARAM_ID_AREA_ZONE_A = 25,
            API_EEPROM_PARAM_ID_AREA_ZONE_B = 26,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1 = 27,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2 = 28,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3 = 29,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4 = 30
        }

        /// <summary>
        /// The last message of one id that the robot sent, one value a parameter.
        /// </summary>
        public class ResponseInfoType
        {
            public List<ApiParameterType> api_parameters = new List<ApiParameterType>();
        }

        public class ApiParameterType
        {
            public int parameter;
        }
    }

    public static class GlobalFunctions
    {
        /// <summary>
        /// Item i of the array becomes bit i of the result.
        /// </summary>
        public static int Convert_bool_array_to_bitmap(bool[] bool_array)
        {
            int bitmap = 0;
            for (int i = 0; i < bool_array.Length; i++)
                if (bool_array[i]) bitmap |= 1 << i;
            return bitmap;
        }

        /// <summary>
        /// Most significant byte first, as the robot reads it.
        /// </summary>
        public static byte[] Convert_short_value_to_byte_array(short value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }
    }
}
