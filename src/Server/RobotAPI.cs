using System.Collections.Generic;
using System.Linq;

namespace Server
{
    /// <summary>
    /// The messages that the program sends to the robot over Manager's link.
    /// </summary>
    public class RobotAPI
    {
        public GlobalVariables.RobotType Robot_type { get; set; }

        public enum FactoryDefaultType
        {
            FACTORY_DEFAULT_STANDARD
        }

        /// <summary>
        /// Sends the miscellaneous command with its parameters, and waits for the robot's answer
        /// as Robot_send_api_message does.
        /// </summary>
        public bool Robot_send_miscellaneous(byte command_id, List<byte> parameters, bool retry, int timeout)
        {
            List<byte> payload = new List<byte> { command_id };
            payload.AddRange(parameters);
            return Robot_send_api_message((byte)GlobalVariables.PeripheralCommandID.API_REQUEST_MISCELLANEOUS, payload, 0, 0, retry, timeout);
        }

        /// <summary>
        /// Sends the message and waits up to timeout ms for the answer of id answer_message_id (0:
        /// the message's own id) with answer_length payload bytes (0: any length); with retry, it
        /// sends once more when none came. Returns whether the answer came.
        /// </summary>
        public bool Robot_send_api_message(byte message_id, List<byte> parameters, byte answer_message_id, byte answer_length, bool retry, int timeout)
        {
            return Manager.Send_and_wait(message_id, parameters.ToArray(), answer_message_id == 0 ? message_id : answer_message_id, answer_length, retry, timeout);
        }
    }
}
