/*
 * Event arguments that report write outcomes to handlers: one LedCommunicationResultArgs for a
 * single write, or a sequence of CmdCommResult for a group write.
 */
using System;
using LEDCommunication;
using LEDCommon;
using System.Collections.Generic;
namespace LEDCardFunctions
{
    public class CommonWriteDataCompleteArgs : EventArgs
    {
        /// <summary>
        /// Assigned only in the constructor; the private setter stops handlers from replacing it.
        /// </summary>
        public LedCommunicationResultArgs WriteDataResult {get;private set; }

        public CommonWriteDataCompleteArgs(LedCommunicationResultArgs writeDataResult)
        {
            WriteDataResult = writeDataResult;
        }

    }

    public class CommonGroupWriteDataCompleteArgs : EventArgs
    {
        /// <summary>
        /// Holds the sequence passed to the constructor as is, without copying it.
        /// </summary>
        public IEnumerable<CmdCommResult> WriteDataResultList { get; private set; }

        public CommonGroupWriteDataCompleteArgs(IEnumerable<CmdCommResult> writeDataResultList)
        {
            WriteDataResultList = writeDataResultList;
        }
    }
}
