/*
 * Defines the event argument types that Manager raises through Publisher when a robot frame
 * arrives: the robot type after the type answer, telemetry, EEPROM entries and the factory default
 * answer.
 */
using System;
using System.Collections.Generic;

namespace Server.Events
{
    /// <summary>
    /// Every event that Publisher raises derives from this.
    /// </summary>
    public class BaseEventArgs : EventArgs
    {
    }

    public class ConnectedRobotChangeEvent : BaseEventArgs
    {
        public GlobalVariables.RobotType Robot_type { get; set; }
    }

    public class TelemetryResponseEvent : BaseEventArgs
    {
        public List<GlobalVariables.ResponseInfoType> Response_info { get; set; }
        public Dictionary<string, int> Telemetry_data_dictionary { get; set; }
    }

    public class EepromParametersResponseEvent : BaseEventArgs
    {
        public bool All_params_requested { get; set; }
        public bool? All_params_returned { get; set; }
        /// <summary>
        /// Manager adds one entry for every five payload bytes: an index, named from
        /// EepromParameterId (null for an index the enum lacks), and a value read most significant
        /// byte first.
        /// </summary>
        public List<EepromParamValue> Eeprom_param_values { get; set; }
    }

    public class EepromParamValue
    {
        public string Parameter_name { get; set; }
        public uint Parameter_value { get; set; }
    }

    public class GeneralEvent : BaseEventArgs
    {
        public bool? Factory_default { get; set; }
    }
}
