/*
 * Mutable record for a slot given by two coordinate pairs, X1, Y1 and X2, Y2, plus Size, an
 * integer Xh and a string Att. Each property reads and writes its field directly, with no check on
 * the values or their order.
 */
namespace SyvoBex
{
    public class Slot
    {

        private string _att;
        private int _xh;
        private double _x1;
        private double _y1;
        private double _x2;
        private double _y2;
        private double _size;

        public string Att
        {
            get { return _att; }
            set { _att = value; }
        }
        public int Xh
        {
            get { return _xh; }
            set { _xh = value; }
        }
        public double X1
        {
            get { return _x1; }
            set { _x1 = value; }
        }
        public double Y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }
        public double X2
        {
            get { return _x2; }
            set { _x2 = value; }
        }
        public double Y2
        {
            get { return _y2; }
            set { _y2 = value; }
        }
        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }       
    }
}
