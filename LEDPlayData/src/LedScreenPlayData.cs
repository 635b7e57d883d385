/*
 * Assembles the complete screen package: a one-byte frame head, screen width and height, a colour
 * byte, the program count, a table of four-byte program offsets, then each program's data back to
 * back, padded with 0xFF to a multiple of 1024 bytes. Screen, Display and the three thresholds go
 * to each program's GenerateData along with that program's start offset. Thresholds come from the
 * FilterLevel application setting, read at construction and again at the start of every
 * GenerateData. The program list is not serialized and comes back empty after deserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
	/// <summary>
	/// 播放内容数据
	/// </summary>
    [Serializable]
    public class LedScreenPlayData
	{
        /// <summary>
        /// Per-channel thresholds handed to every program; GenerateData reloads them from
        /// configuration, so values set through the properties are replaced before use.
        /// </summary>
        private int rThreshold;                                                             //红色灰阂值     
        private int gThreshold;                                                             //绿色灰阂值
        private int bThreshold;                                                             //蓝色灰阈值

		private byte[] header = new byte[]{ 0x55 };                                      //帧头
        private readonly int LenOfJmCount = 2;                                            //节目个数字段的长度
        private readonly int LenOfWH = 2;                                                 //屏宽高字段长度
		private readonly int LenOfJmAddress = 4;                                          //每一个节目地址(偏移)字段的长度

        [NonSerialized]
        private List<LedProgramPlayData> programs = new List<LedProgramPlayData>(); // 节目列表

        private ScreenBasicConfiguration screen;
        private DisplayConfiguration display;
	
		public LedScreenPlayData()
		{
			//读取灰度阂值
			LoadGrayLevel();
		}

        /// <summary>
        /// 加载配置文件中制定的灰度阀值
        /// 配置文件appkey = FilterLevel
        /// </summary>
        public void LoadGrayLevel()
        {
            //获取灰度级别
            string filterLevel = System.Configuration.ConfigurationManager.AppSettings["FilterLevel"];

            // A missing or empty setting gives 0x64 (100) for all three channels; otherwise one
            // integer is shared by all three, and int.Parse throws FormatException for non-numeric
            // text.
            if (string.IsNullOrEmpty(filterLevel))
            {
                rThreshold = 0x64;
                gThreshold = 0x64;
                bThreshold = 0x64;

            }
            else
            {
                int t = int.Parse(filterLevel);
                rThreshold = t;
                gThreshold = t;
                bThreshold = t;
            }
        }

		/// <summary>
		/// 红色灰度阈值
		/// </summary>
		public int RThreshold
		{
			get { return rThreshold; }
			set { rThreshold = value; }
		}
        /// <summary>
        /// 绿色灰度阈值
        /// </summary>
		public int GThreshold
		{
			get { return gThreshold; }
			set { gThreshold = value; }
		}
        /// <summary>
        /// 蓝色灰度阈值
        /// </summary>
        public int BThreshold
        {
            get
            {
                return bThreshold;
            }
            set
            {
                bThreshold = value;
            }
        }

        /// <summary>
        /// 屏宽高配置
        /// </summary>
        public ScreenBasicConfiguration Screen
        {
            get { return screen; }
            set { screen = value; }
        }
        /// <summary>
        /// 扫描配置
        /// </summary>
        public DisplayConfiguration Display
        {
            get { return display; }
            set { display = value; }
        }

        /// <summary>
        /// Programs are encoded in the order they were added; adding the same object twice encodes
        /// it twice, and Remove drops only its first occurrence.
        /// </summary>
        public void Add(LedProgramPlayData item)
        {
            programs.Add(item);
        }

        public void Remove(LedProgramPlayData item)
        {
            programs.Remove(item);
        }

        public void Clear()
        {
            programs.Clear();
        }

        [System.Runtime.Serialization.OnDeserialized()]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Field initializers do not run during deserialization, so the non-serialized list
            // would otherwise be null; it starts empty and programs must be added again.
            programs = new List<LedProgramPlayData>();
        }    

        /// <summary>
        /// 生成当前对象描述的播放内容，返回原始数据
        /// 必须保证Screen, Display已经赋值
        /// </summary>
        /// <returns></returns>
        public byte[] GenerateData()
        {
            // Offset of the first program: frame head, five bytes of width, height and colour, the
            // count field and the address table. With 3 programs that is 1 + 5 + 2 + 12 = 20; if
            // the first program is 100 bytes long, the second starts at 120.
            int valueBaseLen = header.Length + 5 + LenOfJmCount + programs.Count * LenOfJmAddress;

            MemoryStream ms = new MemoryStream();

            byte[] addressBuf = new byte[programs.Count * LenOfJmAddress];  //地址数据

            MemoryStream msProgramData = new MemoryStream();

            byte[] jmCountBuf = BITools.IntToBytes(programs.Count, LenOfJmCount); //节目个数字段

            byte[] xWidthBuf = BITools.IntToBytes(Screen.ScreenWidth, 2); //屏宽

            byte[] yWidthBuf = BITools.IntToBytes(Screen.ScreenHeight, 2); //屏高

            //动态加载灰度配置
            LoadGrayLevel();

            ms.Write(header, 0, header.Length);

            ms.Write(xWidthBuf, 0, xWidthBuf.Length);

            ms.Write(yWidthBuf, 0, yWidthBuf.Length);

            ms.WriteByte((byte)this.Screen.ScreenColor);

			ms.Write(jmCountBuf, 0, jmCountBuf.Length);

            //计算每个节目的地址并生成节目数据
            for (int i = 0; i < programs.Count; i++)
            {
                //program address
                Buffer.BlockCopy(BITools.IntToBytes(valueBaseLen, LenOfJmAddress), 0, addressBuf, i * LenOfJmAddress, LenOfJmAddress);  //节目地址
 
                // Program data goes to a separate stream because the address table must come
                // before it but is only complete once every program has been generated.
                byte[] programData = programs[i].GenerateData(Screen, Display, valueBaseLen, RThreshold, GThreshold, BThreshold); //节目内容

                msProgramData.Write(programData, 0, programData.Length);

                valueBaseLen += programData.Length;

            }

			//写入地址
			ms.Write(addressBuf, 0, addressBuf.Length);


			//写入所有节目，
			msProgramData.WriteTo(ms);

            //数据长度补齐为1024的整数倍，不足部分填充0xFF
            if (ms.Length % 1024 != 0)
            {
                // A 1500-byte package gets 1024 - 476 = 548 bytes of 0xFF and ends at 2048; a
                // length already divisible by 1024 gets none. With no programs the 8 head bytes
                // are padded to 1024.
                int append = (int)(1024 - ms.Length % 1024);
                for (int i = 1; i <= append; i++)
                {
                    ms.WriteByte(0xFF);
                }
            }

            //返回完整的包
            ms.Position = 0;
            byte[] output = new byte[ms.Length];
            ms.Read(output, 0, output.Length);

            ms.Dispose();
            msProgramData.Dispose();

            return output;
        }
	}
}
