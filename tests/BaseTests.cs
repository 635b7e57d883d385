/*
 * Pins down the numeric values of the card protocol enums, the byte-order and address conversions
 * in BITools, and how MultiLanguage and SystemConfigHelper read and write their XML files.
 * ProtocolValueTests compares only constants and pure conversions, so it needs no setup.
 * BaseConfigTests points the static PathManager.LanguagePath at a fresh temporary folder for each
 * test and restores it afterwards. Its Collection attribute makes xunit run it one at a time with
 * the other classes in that collection, which change the same static.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using LEDCommon;
using LEDTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The card's command and status codes as CmdHelper/CardFunctions put them on the wire and
    /// read them back (PROTOCOL.md §2-3), and the integers of a frame.
    /// </summary>
    public class ProtocolValueTests
    {
        [Fact]
        public void StatusByteFromCardMapsToTheResultCardFunctionsActsOn()
        {
            // CmdHelper.ParseReply casts the reply's first data byte.
            Assert.Equal(LedCmdParseResult.DataValidatedProcNo0, (LedCmdParseResult)0x68);
            // Ok and DataValidatedProcNo0 are one value under two names, so code that compares a
            // reply against Ok matches a 0x68 status byte.
            Assert.Equal(LedCmdParseResult.Ok, LedCmdParseResult.DataValidatedProcNo0);
            Assert.Equal(LedCmdParseResult.DataValidatedProcNo4, (LedCmdParseResult)0x44);
            Assert.Equal(LedCmdParseResult.DataValidatedProcNo2, (LedCmdParseResult)0x22);
            Assert.Equal(0x33, (int)LedCmdParseResult.DataValidatedPacketError);
            // The PC-side parse failures are never a status a card sends as success or failure.
            var cardStatuses = new[] { 0x68, 0x44, 0x22, 0x01, 0x33, 0x46, 0x47, 0x48, 0x49 };
            // Each PC-side failure code is checked against every listed card status, so a local
            // parse failure can never be taken for a card's reply.
            foreach (var r in new[] { LedCmdParseResult.Invalid_Data, LedCmdParseResult.Fj_Mismatch, LedCmdParseResult.ReturnCommandMismatch,
                                      LedCmdParseResult.DataLength_Error, LedCmdParseResult.Check_Fail, LedCmdParseResult.Unknown_Error })
            {
                Assert.DoesNotContain((int)r, cardStatuses);
            }
        }

        [Fact]
        public void CommandNamesSendTheCardsCodesAndShareOneEventKey()
        {
            // These values are the command bytes written into frames, so renumbering an enum
            // member changes what goes on the wire.
            Assert.Equal(0x00, (int)CommunicationOrderTypes.CheckCard);
            Assert.Equal(0x01, (int)CommunicationOrderTypes.SendProgramTotalBags);
            Assert.Equal(0x02, (int)CommunicationOrderTypes.SendProgram);
            Assert.Equal(0x06, (int)CommunicationOrderTypes.WriteConfig);
            Assert.Equal(0x07, (int)CommunicationOrderTypes.PowerOn);
            Assert.Equal(0x08, (int)CommunicationOrderTypes.PowerOff);
            Assert.Equal(0x0F, (int)CommunicationOrderTypes.SetPowerPeriod);
            Assert.Equal(0x13, (int)CommunicationOrderTypes.WriteDisplayConfig);
            Assert.Equal(0x1A, (int)CommunicationOrderTypes.ReadPowerPeriod);
            Assert.Equal(0x22, (int)CommunicationOrderTypes.SendUpdateTotalBags);
            Assert.Equal(0x23, (int)CommunicationOrderTypes.SendUpdate);
            Assert.Equal(0x30, (int)CommunicationOrderTypes.SetEthernet);
            Assert.Equal(0x31, (int)CommunicationOrderTypes.ReadEthernet);
            // CardFunctions adds a handler under one name and raises it under the command sent.
            Assert.Equal(CommunicationOrderTypes.OpenScreen.ToString(), CommunicationOrderTypes.PowerOn.ToString());
            Assert.Equal(CommunicationOrderTypes.ReadScreenOnOffPeriod.ToString(), CommunicationOrderTypes.ReadPowerPeriod.ToString());
        }

        [Fact]
        public void OverallResultNamesTheFormsCheckAreTheOnesCardFunctionsReports()
        {
            // Success, Ok and ComSuccess are aliases, as are Cancel and UserCanceled, so a form
            // may check any of these names against what CardFunctions returns.
            Assert.Equal(LedCommunicationResult.Success, LedCommunicationResult.Ok);
            Assert.Equal(LedCommunicationResult.Success, LedCommunicationResult.ComSuccess);
            Assert.Equal(LedCommunicationResult.Cancel, LedCommunicationResult.UserCanceled);
            Assert.NotEqual(LedCommunicationResult.Success, LedCommunicationResult.ExceptionOccured);
        }

        [Fact]
        public void FrameIntegersAreLittleEndianAndReadBack()
        {
            // ProgramTotalBags with 12 packages: count as 3 bytes (CommonCardFunctions).
            Assert.Equal(new byte[] { 0x0C, 0x00, 0x00 }, 12.IntToBytes(3));
            // DataType.Byte writes the low byte first, so 0x1234 in two bytes becomes 0x34, 0x12;
            // DataType.BigEndian reverses that order.
            Assert.Equal(new byte[] { 0x34, 0x12 }, BITools.IntToBytes(0x1234, 2, DataType.Byte));
            Assert.Equal(new byte[] { 0x12, 0x34 }, BITools.IntToBytes(0x1234, 2, DataType.BigEndian));
            byte[] reply = { 0x68, 0x05, 0x01, 0x00 };
            // Reading three bytes from index 1 takes 0x05, 0x01, 0x00; low byte first that is 0x05
            // + 0x01×256 = 0x105 (261), while BigEndian reads 0x050100.
            Assert.Equal(0x105, BITools.BytesToInt(reply, 1, 3, DataType.Unsigned));
            Assert.Equal(0x50100, BITools.BytesToInt(reply, 1, 3, DataType.BigEndian));
            // Every byte becomes two upper-case hex digits followed by a space, including the last
            // byte; a null array gives null.
            Assert.Equal("68 05 01 00 ", reply.BytesToHex());
            Assert.Null(((byte[])null).BytesToHex());
        }

        [Fact]
        public void EthernetAddressesConvertForTheCardBlock()
        {
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, BITools.IPAddressToBytes("127.0.0.1"));
            Assert.Equal(new byte[] { 192, 168, 0, 1 }, BITools.IPAddressToBytes("not an ip"));
            Assert.Equal(new byte[] { 0x00, 0x0E, 0x1E, 0x2E, 0x00, 0xFF }, BITools.MACAddressToBytes("00-0E-1E-2E-00-FF"));
            // The increment carries into the previous group, so 00:FF plus one becomes 01:00, and
            // the colon separator is kept.
            Assert.Equal("00:0E:1E:2E:01:00", BITools.MACAutoAddOne("00:0E:1E:2E:00:FF"));
            Assert.False(BITools.CheckMACLegal("00:0E:1E"));
            // Incrementing past .254 yields .3 rather than .255, as this assertion fixes.
            Assert.Equal("10.0.0.3", BITools.IPAutoAddOne("10.0.0.254"));
        }
    }

    /// <summary>
    /// Language files and the system settings file, as the program loads them at start-up.
    /// </summary>
    [Collection("PathManager")]
    public class BaseConfigTests : IDisposable
    {
        /// <summary>
        /// Ends in a separator because the file paths below are built as dir + name; the random
        /// name keeps concurrent runs apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "base" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Captured when the instance is built so that Dispose can restore the shared static; xunit
        /// builds a new instance for every test.
        /// </summary>
        readonly string oldLanguagePath = PathManager.LanguagePath;

        public BaseConfigTests()
        {
            Directory.CreateDirectory(dir);
            PathManager.LanguagePath = dir;
        }

        public void Dispose()
        {
            PathManager.LanguagePath = oldLanguagePath;
            Directory.Delete(dir, true);
        }

        void WriteLanguage(string name, string key, string text)
        {
            // The key and text are inserted unescaped, so they must form a valid element name and
            // content; each file holds one entry under Root/Language.
            File.WriteAllText(dir + name + ".xml", "<Root><Language><" + key + ">" + text + "</" + key + "></Language></Root>");
        }

        [Fact]
        public void LanguageMenuChoiceSelectsItsFileAndMissingKeysShowTheKey()
        {
            WriteLanguage("chinese", "Ok", "确定");
            WriteLanguage("english", "Ok", "OK");
            WriteLanguage("german", "Ok", "Gut");

            // First start: no choice yet, chinese.xml is loaded and recorded.
            MultiLanguage.Load();
            // With no language recorded yet, Load falls back to chinese.xml and records that name,
            // which GetCurrentLanguage then returns.
            Assert.Equal("chinese", MultiLanguage.GetCurrentLanguage);
            Assert.Equal("确定", MultiLanguage.GetString("Ok"));

            // The menu writes the enum name (Form1.Language.cs); the next start loads that file.
            MultiLanguage.SetCurrentLanguage(LanguageCode.German.ToString());
            // SetCurrentLanguage only records the choice; the strings change once Load reads the
            // named file, and the enum name German selects german.xml.
            MultiLanguage.Load();
            Assert.Equal("Gut", MultiLanguage.GetString("Ok"));
            // A key that is absent from the loaded file comes back unchanged, so an untranslated
            // label shows its key.
            Assert.Equal("NoSuchKey", MultiLanguage.GetString("NoSuchKey"));

            MultiLanguage.SetCurrentLanguage(LanguageCode.English.ToString());
            MultiLanguage.Load();
            Assert.Equal("OK", MultiLanguage.GetString("Ok"));
        }

        [Fact]
        public void SystemConfigLoadsAndSavesBackIntoTheSameFile()
        {
            // The first installed font is used so that the loaded value passes the installed-font
            // check.
            string font = GdiStruct.GetFonts().First();
            string path = dir + "systemconfig.xml";
            // The Other element lies outside SystemConfig and must survive the save, which shows
            // that Save rewrites only its own section.
            File.WriteAllText(path, "<Root><Other>keep</Other><SystemConfig><UpdateNotice>False</UpdateNotice><SafetyLevel>True</SafetyLevel>" +
                "<DefaultFontname>" + font + "</DefaultFontname><DefaultChineseword>字</DefaultChineseword></SystemConfig></Root>");

            SystemConfigHelper.Load(path);
            Assert.False(SystemConfigHelper.UpdateNotice);
            Assert.True(SystemConfigHelper.SafetyLevel);
            Assert.Equal(font, SystemConfigHelper.DefaultFontname);
            Assert.Equal("字", SystemConfigHelper.DefaultChineseword);

            // A font that is not installed and an ASCII replacement word are refused.
            SystemConfigHelper.DefaultFontname = "No Such Font 123";
            SystemConfigHelper.DefaultChineseword = "a";
            SystemConfigHelper.UpdateNotice = true;
            // Save takes no path and writes to the file Load read; the refused values leave the
            // loaded font and word in place, as the assertions below show.
            SystemConfigHelper.Save();

            var saved = new XmlDocument();
            saved.Load(path);
            Assert.Equal("True", saved["Root"]["SystemConfig"]["UpdateNotice"].InnerText);
            Assert.Equal(font, saved["Root"]["SystemConfig"]["DefaultFontname"].InnerText);
            Assert.Equal("字", saved["Root"]["SystemConfig"]["DefaultChineseword"].InnerText);
            Assert.Equal("keep", saved["Root"]["Other"].InnerText);
        }
    }
}
