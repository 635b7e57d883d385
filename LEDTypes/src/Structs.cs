using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;

using LEDCommon;

namespace LEDTypes
{
    /// <summary>
    /// 环绕参数与动态
    /// </summary>
    [Serializable]
    public struct S_ProgramBorder
    {
        public int flag;
        public int width;
        public int height;
        public int count;
        public int effect;
        public int speed;
        public int step;
        /// <summary>
        /// The bitmaps are held by reference and this struct does not dispose of them. Copying the
        /// struct shares the same images.
        /// </summary>
        public Bitmap[] bmps;
    }

    [Serializable]
    public struct S_PartitionBorder
    {
        public int flag;
        public int num;
        public int x;
        public int y;
        public int width;
        public int height;
        public int picItemWidth;
        public int picItemHeight;
        public int picItemCount;
        public int effect;
        public int speed;
    }

    // 计时
    [System.Serializable]
    public struct S_Count
    {
        public int flag;                //类型
        public int num;                 //分区号
        public int x;                   //横坐标
        public int y;                   //纵坐标
        public int width;               //宽
        public int height;              //高
        public int wordLibWidth_protocol;             //字库宽度
        public int wordLibHeight_protocol;            //字库高度
        public int yearStart;           //起始年
        public int monthStart;           //起始月
        public int dayStart;            //起始日
        public int hourStart;           //起始时
        public int minuteStart;         //起始分
        public int secondStart;         //起始秒
       
        /// <summary>
        /// The *Enable fields are ints used as on/off switches. Their exact encoding is not checked
        /// here.
        /// </summary>
        public int dayEnable;            //是否包括天
        public int dayX;                 //天数的X坐标
        public int dayY;                 //天数的Y坐标
        /// <summary>
        /// The color fields presumably hold the ColorCode_* values from Consts, 0 to 7.
        /// </summary>
        public int dayColor;             //天数的颜色
      
        public int hourEnable;          //是否包括时
        public int hourX;               //时的X坐标
        public int hourY;               //时的Y坐标
        public int hourColor;           //时的颜色
       
        public int minuteEnable;       //是否包括分
        public int minuteX;            //分的X坐标
        public int minuteY;            //分的Y坐标
        public int minuteColor;        //分的颜色
        
        public int secondEnable;        //是否包括秒
        public int secondX;             //秒的X坐标
        public int secondY;             //秒的Y坐标
        public int secondColor;         //秒的颜色
        
        public Font libraryFont;         //字体库
        public int numLibrarySize_protocol;           //字体库大小
    }

    // 日期与时间
    [System.Serializable]
    public struct S_Time
    {
        public int flag;		//类型
        public int num;			//分区号	
        public int x;			//横坐标
        public int y;			//纵坐标
        public int width;		//宽		
        public int height;		//高
      
        /// <summary>
        /// jetLag is an offset applied to the displayed time. Its unit is not fixed in this file.
        /// </summary>
        public int jetLag;          //时差
        public int wordLibWidth_protocol;     //字库宽度
        public int wordLibHeight_protocol;    //字库高度
        public int numLibWidth_protocol;      //数字库宽度
        public int numLibHeight_protocol;     //数字库高度
        public int yearEnable;      //是否包括年
        public int yearX;           //年的X坐标
        public int yearY;           //年的Y坐标
        public int yearColor;       //年的颜色
        public int monthEnable;     //是否包括月
        public int monthX;          //月的X坐标
        public int monthY;          //月的Y坐标
        public int monthColor;      //月的颜色
        public int dayEnable;       //是否包括日
        public int dayX;            //日的X坐标
        public int dayY;            //日的Y坐标
        public int dayColor;        //日的颜色
        public int weekEnable;           //是否包括星期
        public int weekX;                 //星期的X坐标
        public int weekY;                 //星期的Y坐标
        public int weekColor;             //星期的颜色
        public int hourEnable;          //是否包括时
        public int hourX;               //时的X坐标
        public int hourY;               //时的Y坐标
        public int hourColor;           //时的颜色
        public int minuteEnable;        //是否包括分
        public int minuteX;             //分的X坐标
        public int minuteY;             //分的Y坐标
        public int minuteColor;         //分的颜色
        public int secondEnable;        //是否包括秒
        public int secondX;             //秒的X坐标
        public int secondY;             //秒的Y坐标
        public int secondColor;         //秒的颜色
      
        public int wordLibSize_protocol;     //字体库大小
        public int numLibSize_protocol;      //数字库大小
        public Font LibraryFont;            //字库
    }

    // 手表
    [System.Serializable]
    public struct S_Watch
    {
        public int flag;
        public int num;			//分区号	
        public int x;			//横坐标
        public int y;			//纵坐标
        public int width;		//宽		
        public int height;		//高

        public int jetLag;              //时差
        public int wordLibWidth_protocol;         //字库宽度
        public int wordLibHeight_protocol;        //字库高度
        public int yearEnable;              //是否包括年
        public int yearX;                   //年的X坐标
        public int yearY;                   //年的Y坐标
        public int yearColor;               //年的颜色
        public int monthEnable;             //是否包括月  
        public int monthX;                  //月的X坐标
        public int monthY;                  //月的Y坐标
        public int monthColor;              //月的颜色
        public int dayEnable;               //是否包括日
        public int dayX;                    //日的X坐标
        public int dayY;                    //日的Y坐标
        public int dayColor;                //日的颜色
        public int weekEnable;              //是否包括星期
        public int weekX;                   //星期的X坐标
        public int weekY;                   //星期的Y坐标
        public int weekColor;               //星期的颜色
        public int hourWidth;				//时针宽度
        public int minuteWidth;				//分针宽度
        public int secondWidth;				//秒针宽度
        public int hourLength;				//时针长度
        public int minuteLength;			//分针长度
        public int secondLength;			//秒针长度
        public int hourColor;				//时针颜色
        public int minuteColor;				//分针颜色
        public int secondColor;				//秒针颜色
        /// <summary>
        /// The inline comment requires this to match the product configuration file. A mismatch
        /// would misplace the dial within the zone.
        /// </summary>
        public int ZoneBorder_height;         //区边框宽/度(像素数，必须和产品配置文件定义一致)
        public int bkBmpSize_protocol;      //背景图大小
        public int wordLibSize_protocol;    //文字大小
        public int numLibSize_protocol;     //数字大小

        public Bitmap bkBmp;			//背景图
        public Font LibraryFont;        //字库
    }

    // 农历
    [System.Serializable]
    public struct S_Lunar
    {
        public int flag;		 //类型
        public int num;			 //分区号	
        public int x;			 //横坐标
        public int y;			 //纵坐标
        public int width;		 //宽		
        public int height;	//高
    
        public int wordLibWidth_protocol;	//字库宽度
        public int wordLibHeight_protocol;	//字库高度
        public int heavenlyStemsEnable;		//是否包括天干地支
        public int heavenlyStemsX;			//天干地支的X坐标
        public int heavenlyStemsY;			//天干地支的Y坐标
        public int heavenlyStemsColor;		//天干地支的颜色
        public int lunarEnable;				//是否包括年月日
        public int lunarX;					//年月日的X坐标
        public int lunarY;					//年月日的Y坐标
        public int lunarColor;				//年月日的颜色
        public int solarTermsEnable;        //是否包括节气
        public int solarTermsX;             //节气的X坐标
        public int solarTermsY;             //节气的Y坐标
        public int solarTermsColor;         //节气的颜色
      
        public Font libraryFont;                //字库
        public int wordLibrarySize_protocol;              //字体库大小
    }

    // 工业参数
    [System.Serializable]
    public struct S_Industry
    {
        public int flag;		//类型
        public int num;			//分区号	
        public int sensorNum;   //传感器编号索引
        public int x;			//横坐标
        public int y;			//纵坐标
        public int width;		//宽		
        public int height;		//高
       
        public int wordLibWidth_protocol;      //字库宽度
        public int wordLibHeight_protocol;     //字库高度
        public int temperatureEnable;       //是否打开
        /// <summary>
        /// intDigits and decimalDigits together set how the reading is formatted; for example, 2
        /// and 1 would show a value such as 23.5.
        /// </summary>
        public int intDigits;
        public int decimalDigits;
        /// <summary>
        /// The reading is shown in alarmColor instead of normalColor when it crosses this
        /// threshold.
        /// </summary>
        public int alarmValue;              //报警阈值
        public int temperatureX;            //温度值X坐标
        public int temperatureY;            //温度值Y坐标
        public int normalColor;             //正常颜色
        public int alarmColor;              //报警颜色
      
        public Font libraryFont;             //字库
        public int numLibrarySize_protocol;           //字库大小
    }

    // 单色图文
    [Serializable]
    public struct S_ImgTxt
    {
        public int flag;		//类型
        public int num;			//分区号	
        public int x;			//横坐标
        public int y;			//纵坐标
        public int width;		//宽		
        public int height;	    //高
        /// <summary>
        /// The total image data should come to dataSizePerFrame times frameCount, and frameCount
        /// should equal frameList.Count.
        /// </summary>
        public int dataSizePerFrame;    //每帧大小
        public int frameCount;          // 帧数

        /// <summary>
        /// frameList is not serialized, so it comes back null after deserialization and has to be
        /// rebuilt before use.
        /// </summary>
        [NonSerialized]
        public List<FrameEachPicture> frameList;
    }

    public enum Layer
    {
        Foreground,
        Background,
        Downmost,
        Middle,
        Only,
    }

    public enum RtfLineMode
    {
        SingleLine,
        MultiLine,
    }
}
