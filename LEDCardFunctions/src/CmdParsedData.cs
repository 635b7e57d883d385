/*
 * Bundles a command's order type, its communication result and an untyped parsed payload into one
 * record; the constructor sets all three values and the private setters keep them read-only
 * outside the class.
 */
namespace LEDCardFunctions
{
    using LEDCommon;

    public class CmdParsedData
    {
        public LEDCommon.CommunicationOrderTypes Cmd
        {
            get;
            private set;
        }

        public LedCommunicationResultArgs CommResult
        {
            get;
            private set;
        }

        public object ParsedData
        {
            get;
            private set;
        }

        public CmdParsedData(LEDCommon.CommunicationOrderTypes cmd, LedCommunicationResultArgs commResult, object parsedData)
        {
            this.Cmd = cmd;
            this.CommResult = commResult;
            this.ParsedData = parsedData;
        }
    }
}
