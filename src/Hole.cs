/*
 * Mutable record for one hole: position X, Y, Size, spacing, an integer Xh and the strings Att and
 * HType, each behind a plain get/set pair with no checks. The numbers start at 0 and the strings
 * at null until they are set.
 */
namespace SyvoBex
{
    public class Hole
    {
        private string _att;
        private int _xh;
        private double _x;
        private double _y;
        private double _size;
        private double _spacing;
        private string _hType;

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
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public double spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }    
        public string HType
        {
            get { return _hType; }
            set { _hType = value; }
        }
       
    }
}
