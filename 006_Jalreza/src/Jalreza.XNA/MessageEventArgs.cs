using System;

namespace Jalreza.XNA
{
    /// <summary>
    /// A message received from the other player: its type id and the object read for that id.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(int type, object message)
        {
            Type = type;
            Message = message;
        }

        public int Type { get; private set; }

        public object Message { get; private set; }
    }
}
