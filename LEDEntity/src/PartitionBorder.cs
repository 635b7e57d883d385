/*
 * Keeps a partition border's position, size, effect, speed and top bitmap in a
 * PartitionBorderPlayData object, which GetPlayData hands out for sending. Position, size and
 * bitmap are also passed on to the Border base. Period and Step live only in local fields and
 * never reach the play data. Partition's Changed hooks write the outer rectangle here whenever the
 * partition moves or resizes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDPlayData;

namespace LEDEntity
{
    /// <summary>
    /// 分区边框。数值保存在PartitionBorderPlayData中，GetPlayData返回它用于下载；
    /// 各setter先写播放数据，再调用基类刷新预览。
    /// </summary>
    [Serializable]
    public class PartitionBorder : Border
    {
        /// <summary>
        /// Not serialized; after loading, the owning partition assigns its new display control
        /// through PartitionCtrl.
        /// </summary>
        [NonSerialized]
        private PictureBox partitionCtrl;
        private PartitionBorderPlayData playData = new PartitionBorderPlayData();
        private int period;
        private int step;

        public PartitionBorder(PictureBox partitionCtrl)
        {
            this.partitionCtrl = partitionCtrl;
        }

        /// <summary>
        /// 边框所属分区的显示控件
        /// </summary>
        public PictureBox PartitionCtrl
        {
            get { return partitionCtrl; }
            set { partitionCtrl = value; }
        }

        /// <summary>
        /// 未启用的边框不画，返回null
        /// </summary>
        public override Bitmap Bmp
        {
            // The stored bitmap is kept while the border is disabled, so re-enabling shows it
            // again without reassigning it.
            get { return Enabled ? playData.TopBmp : null; }
            set
            {
                playData.TopBmp = value;
                base.Bmp = value;
            }
        }

        public override int Period
        {
            get { return period; }
            set { period = value; }
        }

        public override int Effect
        {
            get { return playData.Effect; }
            set { playData.Effect = value; }
        }

        public override int Speed
        {
            get { return playData.Speed; }
            set { playData.Speed = value; }
        }

        public override int Step
        {
            get { return step; }
            set { step = value; }
        }

        public override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        public override int X
        {
            get { return playData.X; }
            set
            {
                // The play data is written before the base setter, so the getter, which reads the
                // play data, already returns the new value when the base setter runs.
                playData.X = value;
                base.X = value;
            }
        }

        public override int Y
        {
            get { return playData.Y; }
            set
            {
                playData.Y = value;
                base.Y = value;
            }
        }

        public override int Width
        {
            get { return playData.Width; }
            set
            {
                playData.Width = value;
                base.Width = value;
            }
        }

        public override int Height
        {
            get { return playData.Height; }
            set
            {
                playData.Height = value;
                base.Height = value;
            }
        }
    }
}
