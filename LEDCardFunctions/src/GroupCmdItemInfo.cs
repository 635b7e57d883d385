/*
 * Holds, for one command, the reflection handles (an EventInfo, and a MethodInfo with its argument
 * array), the command code, a sender, a flag saying whether the result is ignored, and a function
 * that maps one LedCommunicationResultArgs to another. It has no logic of its own; every property
 * simply gets or sets its backing field.
 */
using LEDCommon;
using System;
using System.Reflection;

namespace LEDCardFunctions
{
    public class GroupCmdItemInfo
    {
        private EventInfo ei;
        public EventInfo EI
        {
            get { return ei; }
            set { ei = value; }
        }

        private Func<LedCommunicationResultArgs, LedCommunicationResultArgs> eventProc;
        public Func<LedCommunicationResultArgs, LedCommunicationResultArgs> EventProc
        {
            get { return eventProc; }
            set { eventProc = value; }
        }
        private MethodInfo mi;
        public MethodInfo MI
        {
            get { return mi; }
            set { mi = value; }
        }
        private object[] param;
        public object[] Param
        {
            get { return param; }
            set { param = value; }
        }

        private CommunicationOrderTypes cmd;
        public CommunicationOrderTypes Cmd
        {
            get { return cmd; }
            set { cmd = value; }
        }

        private object sender;
        public object Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        private bool ignoreResult;
        public bool IgnoreResult
        {
            get { return ignoreResult; }
            set { ignoreResult = value; }
        }


    }
}
