/*
 * Declares the contract for driving an LED controller card: a CommunicationBase is attached, a
 * connection is opened, and each card command is then started by a void method whose outcome comes
 * back through a matching event. Single commands report one LedCommunicationResultArgs.
 * Configuration reads and writes and group sends report a collection of CmdCommResult. Parse
 * methods turn these raw results into CmdParsedData.
 */
using System;
using System.Collections.Generic;
using LEDCommunication;
using LEDCommon;

namespace LEDCardFunctions
{
    public interface ICardFunction
    {
        /// <summary>
        /// Only a getter is exposed, so callers cannot change the port through this interface.
        /// </summary>
        int CardUdpPort { get; }

        void SetCommunication(CommunicationBase comm);

        /// <summary>
        /// Connect and Close report failure through the out error string rather than a return
        /// value.
        /// </summary>
        void Connect(out string error);
        void Close(out string error);

        /// <summary>
        /// ReadCfg's results arrive here as the same collection type that ParseCfg accepts.
        /// </summary>
        event Action<IEnumerable<CmdCommResult>> ReadCfgComplete;

        void ReadCfg(int fj, bool includingDisplay);
        IEnumerable<CmdParsedData> ParseCfg(IEnumerable<CmdCommResult> cfgCommResults);



        event Action<IEnumerable<CmdCommResult>> WriteCfgComplete;
        /// <summary>
        /// Both data and displayData are typed object, so the shape each must have is left to the
        /// implementing class.
        /// </summary>
        void WriteCfg(int fj, string cardNo, object data, bool includingDisplay, object displayData);
       


        /// <summary>
        /// ReadConfig and WriteConfig have no Completed event in this interface, unlike
        /// ReadDisplayConfig and WriteDisplayConfig below.
        /// </summary>
        void ReadConfig(int fj);
        void WriteConfig(int fj, byte[] data);
        void ReadDisplayConfig(int fj);
        void WriteDisplayConfig(int fj, byte[] data);

        event Action<LedCommunicationResultArgs> ReadDisplayConfigCompleted;
        event Action<LedCommunicationResultArgs> WriteDisplayConfigCompleted;
        /// <summary>
        /// Takes the same LedCommunicationResultArgs type that ReadDisplayConfigCompleted delivers.
        /// </summary>
        CmdParsedData ParseDisplayConfig(LedCommunicationResultArgs displayCommResult);

        void OpenScreen(int fj);
        event Action<LedCommunicationResultArgs> OpenScreenCompleted;

        void CloseScreen(int fj);
        event Action<LedCommunicationResultArgs> CloseScreenCompleted;

        void AdjustBrightness(int fj, int bright);
        event Action<LedCommunicationResultArgs> AdjustBrightnessCompleted;

        /// <summary>
        /// This and the other setters take payloads already encoded as byte arrays, so any encoding
        /// happens before the call.
        /// </summary>
        void VerifyTime(int fj, byte[] timedata);
        event Action<LedCommunicationResultArgs> VerifyTimeCompleted;

        void SetPowerPeriod(int fj, byte[] periodpowerdata);
        event Action<LedCommunicationResultArgs> SetPowerPeriodCompleted;

        void ReadPowerPeriod(int fj);
        event Action<LedCommunicationResultArgs> ReadPowerPeriodCompleted;
        CmdParsedData ParsePeriodPower(LedCommunicationResultArgs periodPowerCommResult);


        void SetBrightnessPeriod(int fj, byte[] periodbrightnessdata);
        event Action<LedCommunicationResultArgs> SetBrightnessPeriodCompleted;

        void ReadBrightnessPeriod(int fj);
        event Action<LedCommunicationResultArgs> ReadBrightnessPeriodCompleted;
        CmdParsedData ParsePeriodBrightness(LedCommunicationResultArgs periodBrightnessCommResult);

        void ReadCardInfo(int fj);
        event Action<LedCommunicationResultArgs> ReadCardInfoCompleted;
        CmdParsedData ParseReadCardInfo(LedCommunicationResultArgs readCardInfoCommResult);

        void FindUserPWD(int fj);
        event Action<LedCommunicationResultArgs> FindUserPWDCompleted;
        CmdParsedData ParseWifiUserPassword(LedCommunicationResultArgs userPasswordCommResult);

        void ChangeUserPWD(int fj, byte[] userpassworddata);
        event Action<LedCommunicationResultArgs> ChangeUserPWDCompleted;

        void ChangeWifiSSID(int fj, byte[] wifissiddata);
        event Action<LedCommunicationResultArgs> ChangeWifiSSIDCompleted;

        /// <summary>
        /// Update has no Completed event of its own; the only update-named event is
        /// GroupSendUpdateComplete, which reports a collection.
        /// </summary>
        void Update(int fj, byte[] updatedata);

        event Action<IEnumerable<CmdCommResult>> GroupSendUpdateComplete;

        void ReadEthernet(int fj);
        event Action<LedCommunicationResultArgs> ReadEthernetCompleted;
        CmdParsedData ParseEthernet(LedCommunicationResultArgs ethernetCommResult);

        void SetEthernet(int fj, byte[] ethernetdata);
        event Action<LedCommunicationResultArgs> SetEthernetCompleted;

        void GroupSendProgram(
            int fj,
            string cardNoArg,
            int gray,
            ScreenColorType color,
            int width,
            int height,
            byte[] timedata,
            byte[] data,
            int startBagnumber,
            bool checkCfg,
            bool verifyTime);

        /// <summary>
        /// Reports GroupSendProgram's outcome as a collection rather than a single result.
        /// </summary>
        event Action<IEnumerable<CmdCommResult>> GroupSendProgramComplete;

        /// <summary>
        /// Both progress events carry a single int, and what that number counts is set by the
        /// implementing class.
        /// </summary>
        event Action<int> TotalPackageCountChange;
        event Action<int> PackageSendFinished;

        /// <summary>
        /// Cancel reports its outcome directly as a bool, unlike the commands above, which report
        /// through events.
        /// </summary>
        bool Cancel();
    }
}
