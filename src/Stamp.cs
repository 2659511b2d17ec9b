/*
 * Holds twelve settings, each exposed through a get/set property over its own backing field, with
 * no checks and no value derived from another: seven doubles, two ints, one bool and one value
 * each of the types 连接形状 and 邮票位置.
 */
namespace SyvoBex
{
    public class Stamp
    {
        private double _连接位槽宽;
        private double _连接位长度;
        private 连接形状 _连接位形状;
        private double _连接弧直径;
        private double _连接位角度;
        private double _邮票孔孔径;
        /// <summary>
        /// The doubles and ints start at 0 and 是否加邮票孔 at false until assigned.
        /// </summary>
        private int _邮票孔孔数;
        private double _邮票孔间距;
        private 邮票位置 _邮票孔位置;
        private double _搜索区域直径;
        private bool _是否加邮票孔;

        /// <summary>
        /// Stored as a plain int, so any integer is accepted.
        /// </summary>
        private int _单线或双线添加;

        public double 连接位槽宽
        {
            get { return _连接位槽宽; }
            set { _连接位槽宽 = value; }
        }
        public double 连接位长度
        {
            get { return _连接位长度; }
            set { _连接位长度 = value; }
        }
        public 连接形状 连接位形状
        {
            get { return _连接位形状; }
            set { _连接位形状 = value; }
        }
        public double 连接弧直径
        {
            get { return _连接弧直径; }
            set { _连接弧直径 = value; }
        }
        public double 连接位角度
        {
            get { return _连接位角度; }
            set { _连接位角度 = value; }
        }
        public double 邮票孔孔径
        {
            get { return _邮票孔孔径; }
            set { _邮票孔孔径 = value; }
        }
        public int 邮票孔孔数
        {
            get { return _邮票孔孔数; }
            set { _邮票孔孔数 = value; }
        }
        public double 邮票孔间距
        {
            get { return _邮票孔间距; }
            set { _邮票孔间距 = value; }
        }
        public 邮票位置 邮票孔位置
        {
            get { return _邮票孔位置; }
            set { _邮票孔位置 = value; }
        }
        public double 搜索区域直径
        {
            get { return _搜索区域直径; }
            set { _搜索区域直径 = value; }
        }
        public bool 是否加邮票孔
        {
            get { return _是否加邮票孔; }
            set { _是否加邮票孔 = value; }
        }
        public int 单线或双线添加
        {
            get { return _单线或双线添加; }
            set { _单线或双线添加 = value; }
        }           
    }
}
