/*
 * Builds the byte stream for one program from schedule settings held in the attr struct and an
 * ordered list of partitions. Partitions get their numbers from a shared counter when they are
 * added, and are renumbered after a removal. GenerateData first calls GenerateHeadData, which lets
 * every partition paint a shared background bitmap and then writes the header, schedule, weekday
 * mask, background length, reserved bytes and background pixel data. It then writes the partition
 * count, a table of 4-byte partition addresses and each partition's data, and finally goes back to
 * fill that table with absolute offsets. The partition list is not serialized and comes back empty
 * after deserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using LEDCommon;
using LEDTypes;
using LEDTools;

namespace LEDPlayData
{
    [Serializable]
    public class LedProgramPlayData : IGenerateProgramPlayData
    {
        /// <summary>
        /// Bit 0x01 is never used. Monday through Sunday take 0x02 to 0x80, so a mask with all
        /// seven days set is 0xFE.
        /// </summary>
        [Flags]
        private enum WeekState
        {
            Disabled = 0x00,
            Monday = 0x02,
            Tuesday = 0x04,
            Wednesday = 0x08,
            Thursday = 0x10,
            Friday = 0x20,
            Saturday = 0x40,
            Sunday = 0x80,
        }

        /// <summary>
        /// These bits combine, so date plus week limits give 0x02 | 0x08 = 0x0A.
        /// </summary>
        [Flags]
        private enum PlayMode
        {
            NoLimit = 0x00,
            PlayByDate = 0x02,
            PlayByTime = 0x04,
            PlayByWeek = 0x08,
        }

        /// <summary>
        /// Size in bytes of each entry in the partition address table that GenerateData writes.
        /// </summary>
        readonly private int LenOfPartitionAddress = 4;

        private LedProgramPlayDataAttr attr;
        /// <summary>
        /// Deserialization does not run field initializers, so OnDeserialized must recreate this
        /// list.
        /// </summary>
        [NonSerialized]
        private List<ILedPartitionPlayData> partitions = new List<ILedPartitionPlayData>();
        /// <summary>
        /// Hands out partition numbers through GetNextNumber and CountIt, gets them back through
        /// RecoverNumber, and is reset by ReCounting.
        /// </summary>
        private Counting counting = new Counting(32);


        public LedProgramPlayData()
        {
            // attr is a struct, so reserved starts out null. GenerateHeadData writes this whole
            // array, so its length fixes how many reserved bytes go into the header.
            attr.reserved = new byte[LedProgramPlayDataAttr.LenOfReserved];
        }

        /// <summary>
        /// Starts a restored object with no partitions and a reset counter, which keeps numbering
        /// consistent with the empty list.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            partitions = new List<ILedPartitionPlayData>();
            counting.ReCounting();
        }

        public void Clear()
        {
            partitions.Clear();
            counting.ReCounting();
        }


        /// <summary>
        /// With all three arguments false the mode stays 0x00 (NoLimit).
        /// </summary>
        public void SetPlayMode(bool playByDate, bool playByTime, bool playByWeek)
        {
            PlayMode mode = PlayMode.NoLimit;
            
            if (playByDate)
            {
                mode |= PlayMode.PlayByDate;
            }

            if (playByTime)
            {
                mode |= PlayMode.PlayByTime;
            }

            if (playByWeek)
            {
                mode |= PlayMode.PlayByWeek;
            }

            attr.jmPlayMode = (byte)mode;
        }

        /// <summary>
        /// The cast keeps only the low 8 bits, so 256 is stored as 0 and 300 as 44.
        /// </summary>
        public void SetPlayCount(int count)
        {
            attr.jmPlayCount =(byte)count;
        }

        /// <summary>
        /// These four properties only forward to attr. GenerateHeadData reads just the date parts
        /// of StartDate and EndDate and just the time parts of StartTime and EndTime.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return attr.startDate;
            }
            set
            {
                attr.startDate = value;
            }
        }
        public DateTime StartTime
        {
            get
            {
                return attr.startTime;
            }
            set
            {
                attr.startTime = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return attr.endDate;
            }
            set
            {
                attr.endDate = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return attr.endTime;
            }
            set
            {
                attr.endTime = value;
            }
        }

        /// <summary>
        /// Each day passed as true sets its bit in attr.disableWeek. For example, saturday and
        /// sunday alone give 0x40 | 0x80 = 0xC0.
        /// </summary>
        public void SetDisableWeek(bool monday,
                                  bool tuesday,
                                  bool wednesday,
                                  bool thursday,
                                  bool friday,
                                  bool saturday,
                                  bool sunday)
        {
            WeekState w = WeekState.Disabled;

            if (monday)
            {
                w |= WeekState.Monday;
            }

            if (tuesday)
            {
                w |= WeekState.Tuesday;
            }

            if (wednesday)
            {
                w |= WeekState.Wednesday;
            }

            if (thursday)
            {
                w |= WeekState.Thursday;
            }

            if (friday)
            {
                w |= WeekState.Friday;
            }

            if (saturday)
            {
                w |= WeekState.Saturday;
            }

            if (sunday)
            {
                w |= WeekState.Sunday;
            }

            attr.disableWeek = (byte)w;
        }

        /// <summary>
        /// A partition already in the list is ignored and keeps its number. A new one takes the
        /// counter's next number, which is then marked as used.
        /// </summary>
        public void Add(ILedPartitionPlayData item)
        {
            if (!partitions.Contains(item))
            {
                // set item number
                int num = counting.GetNextNumber();
                item.Number = num;
                counting.CountIt(num);

                partitions.Add(item);
            }
        }

        public void AddRange(IEnumerable<ILedPartitionPlayData> collection)
        {
            foreach (var item in collection)
            {
                Add(item);
            }
        }

        public void RemoveRange(IEnumerable<ILedPartitionPlayData> collection)
        {
            foreach (var item in collection)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Remove does not check that the item is in the list: its number is still recovered and
        /// the remaining partitions are still renumbered. After the counter is reset, numbers are
        /// reassigned in list order.
        /// </summary>
        public void Remove(ILedPartitionPlayData item)
        {
            // recover number
            counting.RecoverNumber(item.Number);

            // remove this item
            partitions.Remove(item);

            // update counting
            counting.ReCounting();

            // update rest partitions' number
            foreach (var p in partitions)
            {
                int num = counting.GetNextNumber();
                p.Number = num;
                counting.CountIt(num);
            }
        }

        /// <summary>
        /// Returns true as soon as any partition is a BackgroundPlayData.
        /// </summary>
        public bool BackgroundExist()
        {
            foreach (var item in partitions)
            {
                if (item is BackgroundPlayData)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// offset is the base address where this program's bytes will start. It is turned into the
        /// absolute address of each partition's data. Example: with a base of 100, a 40-byte head
        /// and 3 partitions, the first partition sits at 100 + 12 + 41 = 153. If that partition is
        /// 20 bytes long, the second sits at 173.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen,
                                   DisplayConfiguration display, 
                                   int offset, 
                                   int rThreshold, 
                                   int gThreshold, 
                                   int bThreshold)
        {
            MemoryStream ms = new MemoryStream();

            // generate head data
            byte[] head = GenerateHeadData(screen, display, rThreshold, gThreshold, bThreshold);
            ms.Write(head, 0, head.Length);

            // write partition number
            int partitionNumber = partitions.Count;
            // The count is written as one byte, so only its low 8 bits are kept.
            ms.WriteByte((byte)partitionNumber);

            // With no partitions the output is just the head followed by the zero count byte.
            if (partitionNumber != 0)
            {
                // partition address
                int addrstart = (int)ms.Length;
                offset += partitionNumber * LenOfPartitionAddress;

                // <head> <0> + fix(12) + <number> + <loc  + pdata
                // <head>         : L
                // <0>            : 1
                // fix            : 10
                // <number>       : 1
                // <location><pdata> : (len * 4) + S = offset
                offset += head.Length + 1;

                // write a array of partition address
                byte[] partitionDataLocs = new byte[partitionNumber * LenOfPartitionAddress];
                // This writes zeros to reserve space for the table. The same array is filled
                // during the loop and written again over this space.
                ms.Write(partitionDataLocs, 0, partitionDataLocs.Length);

                int count = 0;
                for (int i = 0; i < partitions.Count; i++)
                {
                    // CalcDataSize runs before each partition's GenerateData so that the size it
                    // computes for the screen's color type is in place first.
                    partitions[i].CalcDataSize(screen.ScreenColor);

                    // generate data one by one
                    byte[] data = partitions[i].GenerateData(screen, display, rThreshold, gThreshold, bThreshold);

                    // fill address
                    Buffer.BlockCopy(BITools.IntToBytes(offset, LenOfPartitionAddress), 0, partitionDataLocs, count * LenOfPartitionAddress, LenOfPartitionAddress);

                    // write datas
                    ms.Write(data, 0, data.Length);
                    
                    // offset now points just past this partition, which is where the next
                    // partition's data will start.
                    offset += data.Length;
                    count++;
                }

                // This rewinds to overwrite the placeholder table. The table has the same size, so
                // the stream length does not change.
                ms.Position = addrstart;
                ms.Write(partitionDataLocs, 0, partitionDataLocs.Length);
            }

            // read
            byte[] all = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(all, 0, (int)ms.Length);
            ms.Dispose();

            return all;
        }

        /// <summary>
        /// attr.bgBmp is cleared first, so each call builds the background again from the current
        /// partitions, in list order.
        /// </summary>
        public byte[] GenerateHeadData(ScreenBasicConfiguration screen,
                                       DisplayConfiguration display,
                                       int rThreshold, 
                                       int gThreshold, 
                                       int bThreshold)
        {
            // gengerate a background bmp for all partition data
            attr.bgBmp = null;
            foreach (var item in partitions)
            {
                // generate a background-bmp
                item.PaintOnBackGround(screen.ScreenWidth, screen.ScreenHeight, ref attr.bgBmp);
            }
            
            MemoryStream ms = new MemoryStream();
            // The fixed header bytes come first, followed by the program flag byte.
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
            ms.WriteByte(LedPlayDataContants.ProgramFlag);

            // <playByMode>
            ms.WriteByte(attr.jmPlayMode);

            // <jmPlayCount>
            // <jmPlayCount><0><0><jmflag>
            // <jmPlayCount> : 0x00 - play forever, other - play specified times
            ms.WriteByte(attr.jmPlayCount);

            // <jmflag>
            // <jmflag>         : 0x00 - partition has img or txt,  other - no img or txt
            // <jmflag> setting : yes if any partition data has img or txt info
            JmEndFlag jmEndFlag = JmEndFlag.DateTime;
            foreach (var item in partitions)
            {
                jmEndFlag = item.GetJmEndFlag();

                if (jmEndFlag == JmEndFlag.ImgTxt)
                {
                    break;
                }
            }
            ms.WriteByte((byte)jmEndFlag);

            // watch timing info
            // <syear><smonth><sday><shour><sminute><ssecond><eyear><emonth><eday><ehour><eminute><esecond>      : 12
            byte[] syear = BITools.IntToBytes(StartDate.Year, LedProgramPlayDataAttr.LenOfYear);
            byte[] eyear = BITools.IntToBytes(EndDate.Year, LedProgramPlayDataAttr.LenOfYear);
            ms.Write(syear, 0, syear.Length);
            ms.WriteByte((byte)StartDate.Month);
            ms.WriteByte((byte)StartDate.Day);
            ms.WriteByte((byte)StartTime.Hour);
            ms.WriteByte((byte)StartTime.Minute);
            ms.WriteByte((byte)StartTime.Second);
            ms.Write(eyear, 0, eyear.Length);
            ms.WriteByte((byte)EndDate.Month);
            ms.WriteByte((byte)EndDate.Day);
            ms.WriteByte((byte)EndTime.Hour);
            ms.WriteByte((byte)EndTime.Minute);
            ms.WriteByte((byte)EndTime.Second);

            // <disable >
            ms.WriteByte(attr.disableWeek);

            // <bgbmpdatalen>
            int bgbmpdatalen;
            // The length is 0 when no partition created a background. Otherwise it is computed
            // from the screen color type and the bitmap size.
            if(attr.bgBmp == null)
            {
                bgbmpdatalen=0;
            }
            else
            {
                bgbmpdatalen = BITools.GetImageDataLength(screen.ScreenColor, attr.bgBmp.Size);
            }
            // The length is written in LenOfBgDataSize bytes.
            byte[] count = BITools.IntToBytes(bgbmpdatalen, LedProgramPlayDataAttr.LenOfBgDataSize);
            ms.Write(count, 0, count.Length);

            // <reserved>
            ms.Write(attr.reserved, 0, attr.reserved.Length);

            // bg date
            // <bg data> = 4(grayscale) * 1bytes
            byte[] bgdata;
            // Background data is written only when a bitmap exists. It is one block per gray-level
            // bit returned by GetGrayLevelBits, appended in that order.
            if (attr.bgBmp != null)
            {
                // grayscale1
                foreach (var grayscale in LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray))
                {
                    bgdata = LedPlayDataHelper.ImageToData(attr.bgBmp,
                        BITools.HasGrayLevel(screen.ScreenGray),
                        grayscale,
                        screen.ScreenColor,
                        display.datapolar,
                        display.colorsequence,
                        rThreshold,
                        gThreshold,
                        bThreshold,
                        false,
                        0);
                    ms.Write(bgdata, 0, bgdata.Length);
                }
            }

            // read
            byte[] all = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(all, 0, all.Length);
            ms.Dispose();

            return (byte[])all;
        }

    }
}
