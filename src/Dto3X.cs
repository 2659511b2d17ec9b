/*
 * Plain mutable record holding one value r and three coordinate pairs, (x1, y1), (x2, y2) and (x3,
 * y3). It has no methods beyond accessors and a constructor, and no rule links r to the points, so
 * consistency between them is left to the code that fills it. Every field starts at 0 until set.
 */
namespace SyvoBex
{
    /// <summary>
    /// Nothing checks that the three points are distinct or that r is non-negative.
    /// </summary>
    public class Dto3X
    {
        private double _r;
        private double _x1;
        private double _y1;
        private double _x2;
        private double _y2;
        private double _x3;
        private double _y3;

        /// <summary>
        /// Stored as given, with no validation.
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
        /// The first point is (x1, y1). The numbered pairs are stored independently, so setting one
        /// coordinate never changes another.
        /// </summary>
        public double x1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._x1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._x1 = value;
            }
        }

        public double y1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._y1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._y1 = value;
            }
        }

        public double x2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._x2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._x2 = value;
            }
        }

        public double y2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._y2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._y2 = value;
            }
        }

        /// <summary>
        /// The third point is (x3, y3), set and read like the other two.
        /// </summary>
        public double x3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._x3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._x3 = value;
            }
        }

        public double y3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._y3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._y3 = value;
            }
        }

        /// <summary>
        /// Empty constructor. An instance built here reports 0 for r and all six coordinates until
        /// they are set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dto3X()
        {
        }
    }
}
