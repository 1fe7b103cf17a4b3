/*
 * Mutable message record that MessageHandle fills and queues for the C# and Lua sides. Instances
 * are pooled and reused, so a property keeps its earlier value unless the producer sets it again.
 */
using System;

namespace Assets.Scripts.Net
{
    public class RMessage
    {
        public RMessage()
        {
        }

        public int MsgId
        {
            get;
            set;
        }

        //返回码
        public int RetCode
        {
            get;
            set;
        }

        //结果
        public object Content
        {
            get;
            set;
        }

        public byte Type
        {
            get;
            set;
        }

        public int Len
        {
            get;
            set;
        }
    }
}
