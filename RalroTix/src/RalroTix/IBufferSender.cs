namespace RalroTix
{
    /// <summary>
    /// Sends the first size bytes of a buffer, e.g. over a socket.
    /// </summary>
    public interface IBufferSender
    {
        void send(byte[] buffer, int size);
    }

    public static class BufferSenderExtensions
    {
        /// <summary>
        /// Sends the message as ASCII followed by a newline, written into buffer first; a message
        /// longer than the buffer leaves room for the newline and is cut.
        /// </summary>
        public static void sendAsciiLine(this IBufferSender sender, string message, byte[] buffer)
        {
            int length = System.Math.Min(message.Length, buffer.Length - 1);
            int size = message.getAsciiBytes(length, buffer, 0);
            buffer[size++] = (byte)'\n';
            sender.send(buffer, size);
        }
    }
}
