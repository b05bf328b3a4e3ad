using System.Collections.Generic;

namespace Server
{
    /// <summary>
    /// One message of the robot link, the same on a COM port and on the BLE bridge: start byte,
    /// message id, payload length (two bytes, most significant first), payload, and a checksum
    /// that is the low byte of the sum of every byte from the id to the end of the payload.
    /// </summary>
    public class Frame
    {
        public const byte Start_byte = 0xAA;
        private const int Header_length = 4;

        public byte Message_id { get; private set; }
        public byte[] Payload { get; private set; }

        private readonly List<byte> buffer = new List<byte>();

        public static byte[] Build(byte message_id, IList<byte> payload)
        {
            List<byte> bytes = new List<byte> { Start_byte, message_id, (byte)(payload.Count >> 8), (byte)payload.Count };
            bytes.AddRange(payload);
            bytes.Add(Checksum(bytes, 1, bytes.Count - 1));
            return bytes.ToArray();
        }

        /// <summary>
        /// Adds bytes read from the link and returns the frames that they complete. Bytes before a
        /// start byte are skipped; a frame whose checksum fails is dropped whole and reading goes on
        /// after it.
        /// </summary>
        public List<Frame> Read(byte[] data, int count)
        {
            for (int i = 0; i < count; i++) buffer.Add(data[i]);
            List<Frame> frames = new List<Frame>();
            while (true)
            {
                int start = buffer.IndexOf(Start_byte);
                buffer.RemoveRange(0, start < 0 ? buffer.Count : start);
                if (buffer.Count < Header_length) break;
                int length = (buffer[2] << 8) | buffer[3];
                if (buffer.Count < Header_length + length + 1) break;
                if (Checksum(buffer, 1, Header_length - 1 + length) == buffer[Header_length + length])
                    frames.Add(new Frame { Message_id = buffer[1], Payload = buffer.GetRange(Header_length, length).ToArray() });
                buffer.RemoveRange(0, Header_length + length + 1);
            }
            return frames;
        }

        public static byte[] Uint_to_bytes(uint value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static uint Bytes_to_uint(IList<byte> bytes, int offset)
        {
            return (uint)(bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3]);
        }

        private static byte Checksum(IList<byte> bytes, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++) sum += bytes[i];
            return (byte)sum;
        }
    }
}
