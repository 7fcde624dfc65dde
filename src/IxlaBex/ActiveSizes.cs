/*
 * Holds one process-wide ZW_Sizes list in a static field. The constructor, the Sizes property,
 * Base and both Get overloads build the list on first use. Refresh rebuilds it from scratch.
 * Length never builds it and returns 0 until something else has.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex
{
    public class ActiveSizes
    {
        public ActiveSizes()
        {
            if (_sizes == null)
            {
                Refresh();
            }
        }

        static ZW_Sizes _sizes;
        public static ZW_Sizes Sizes
        {
            get
            {
                if (_sizes == null)
                {
                    Refresh();
                }
                return _sizes;
            }
        }

        /// <summary>
        /// Passes the shared list to a new ZW_Sizes and adds a size named "0" to that new object.
        /// </summary>
        public ZW_Sizes GetWith0()
        {
            return new ZW_Sizes(Sizes) { new IxlaBexSize("0") };
        }

        public static void Refresh()
        {
            _sizes = new ZW_Sizes();
        }
        public static int Length()
        {
            if (_sizes==null)
            {
                return 0;
            }
            return _sizes.Count;
        }

        public static IxlaBexSize Get(string size)
        {
            if (_sizes == null)
            {
                Refresh();
            }
            return _sizes.Get(size);
        }

        public IxlaBexSize Base()
        {
            if (_sizes == null)
            {
                Refresh();
            }
            return _sizes.Base();
        }


        /// <summary>
        /// The index goes straight to the list's indexer, so callers loop i from 0 to Length() - 1.
        /// </summary>
        internal static IxlaBexSize Get(int i)
        {
            if (_sizes == null)
            {
                Refresh();
            }
            return _sizes[i];
        }
    }
}
