/*
 * Mutable record for one tool entry: the key tKey, an integer number and count, shape, type and
 * bit strings, and doubles for slot length, finish size, both tolerances and drill size. Each is
 * read and written through a property over its own field. CompareTo orders entries by tKey alone.
 */
using System;
using Microsoft.VisualBasic;

namespace SyvoBex
{
    public class gTool
    {
        private string _tKey;
        private string _symsHistSymbol;
        private int _toolNum;
        private int _toolCount;
        private string _toolShape;
        private double _toolSlotLen;
        private string _toolType;
        private double _toolFinishSize;
        private double _toolMaxTol;
        private double _toolMinTol;
        private double _toolDrillSize;
        private string _toolBit;

        public string tKey
        {
            get { return _tKey; }
            set { _tKey = value; }
        }
        public string gSYMS_HISTsymbol
        {
            get { return _symsHistSymbol; }
            set { _symsHistSymbol = value; }
        }
        public int gTOOLnum
        {
            get { return _toolNum; }
            set { _toolNum = value; }
        }
        public int gTOOLcount
        {
            get { return _toolCount; }
            set { _toolCount = value; }
        }
        public string gTOOLshape
        {
            get { return _toolShape; }
            set { _toolShape = value; }
        }
        public double gTOOLslot_len
        {
            get { return _toolSlotLen; }
            set { _toolSlotLen = value; }
        }
        public string gTOOLtype
        {
            get { return _toolType; }
            set { _toolType = value; }
        }
        public double gTOOLfinish_size
        {
            get { return _toolFinishSize; }
            set { _toolFinishSize = value; }
        }
        public double gTOOLmax_tol
        {
            get { return _toolMaxTol; }
            set { _toolMaxTol = value; }
        }
        public double gTOOLmin_tol
        {
            get { return _toolMinTol; }
            set { _toolMinTol = value; }
        }
        public double gTOOLdrill_size
        {
            get { return _toolDrillSize; }
            set { _toolDrillSize = value; }
        }
        public string gTOOLbit
        {
            get { return _toolBit; }
            set { _toolBit = value; }
        }        
        

        /// <summary>
        /// Uses string.CompareTo, which compares by culture. It throws NullReferenceException when
        /// this tKey or other is null, while a null other.tKey sorts this entry after it. The class
        /// declares no interface, so this runs only where it is called by name, such as in a
        /// comparison passed to List.Sort.
        /// </summary>
        public int CompareTo(gTool other)
        {
            return tKey.CompareTo(other.tKey);
        }
    }
}
