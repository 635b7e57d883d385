/*
 * Event arguments that pass read results to handlers: one CmdParsedData for a single read, or a
 * sequence of them for a group read.
 */
using System;
using LEDCommunication;
using System.Collections.Generic;
using LEDCommon;
namespace LEDCardFunctions
{
    public class CommonReadDataCompleteArgs : EventArgs
    {
        public CmdParsedData Data { get; private set; }

        public CommonReadDataCompleteArgs(CmdParsedData data)
        {
            Data = data;
        }
    }

    public class CommonGroupReadDataCompleteArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, which stores the sequence it is given without copying it.
        /// </summary>
        public IEnumerable<CmdParsedData> Data { get; private set; }

        public CommonGroupReadDataCompleteArgs(IEnumerable<CmdParsedData> data)
        {
            Data = data;
        }
    }
}
