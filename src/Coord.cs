/*
 * Plain mutable record for one positioned item. It holds a numeric position (x, y), a radius-like
 * value r, an ordinal index, an angle as a double (ang), and four text fields: sym, name, mir and
 * angle. No member validates or derives anything, so every value is exactly what the last caller
 * set. The numeric ang and the text angle are separate fields and are never kept in step. The
 * NoInlining attribute on each accessor keeps it as a real call rather than letting the JIT inline
 * it.
 */
namespace SyvoBex
{
    /// <summary>
    /// Created empty and filled through its setters. Numeric fields start at 0 and string fields
    /// start at null.
    /// </summary>
    public class Coord
    {
        private double _x;
        private double _y;
        private double _r;
        private int _index;
        private double _ang;
        private string _sym;
        private string _name;
        private string _mir;
        private string _angle;

        /// <summary>
        /// Accepts any double, including negative values and NaN.
        /// </summary>
        public double x
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._x;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._x = value;
            }
        }

        public double y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._y;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._y = value;
            }
        }

        /// <summary>
        /// No check keeps this value non-negative.
        /// </summary>
        public double r
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._r;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._r = value;
            }
        }

        /// <summary>
        /// Holds whatever ordinal the caller assigns. Nothing here checks it for uniqueness or
        /// range.
        /// </summary>
        public int index
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Numeric angle, independent of the string angle property. The class fixes no unit.
        /// </summary>
        public double ang
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ang;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ang = value;
            }
        }

        public string sym
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._sym;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._sym = value;
            }
        }

        /// <summary>
        /// Starts as null, so a caller that reads it before setting it must handle null.
        /// </summary>
        public string name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._name = value;
            }
        }

        public string mir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._mir;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._mir = value;
            }
        }

        /// <summary>
        /// Text form of an angle, stored separately from ang. Setting one does not update the
        /// other.
        /// </summary>
        public string angle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._angle;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._angle = value;
            }
        }

        /// <summary>
        /// Empty constructor. All state comes from the property setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Coord()
        {
        }
    }
}
