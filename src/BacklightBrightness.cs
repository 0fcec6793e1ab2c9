/* this has been modified to work with CgosClr */

using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Pipeline;
using System;

namespace Lextm.SharpSnmpLib.Objects
{
    /// <summary>
    /// Exposes a backlight level as a read-write SNMP scalar at a fixed OID, using unit 0 of the
    /// Cgos backlight calls on the handle given to the constructor. The getter returns the raw
    /// reading as an Integer32, and the setter forwards only Integer32 values from 0 to 100.
    /// </summary>
    public sealed class BacklightBrightness : ScalarObject
    {
        /// <summary>
        /// Handle passed to every Cgos call, stored as given and never opened or closed here.
        /// </summary>
        private UInt32 _hCGOS;

        public BacklightBrightness(UInt32 _hCGOS)
            : base(new ObjectIdentifier("1.3.6.1.4.1.30329.1.1.3.2.0"))
        {
            this._hCGOS = _hCGOS;
        }

        public override ISnmpData Data
        {
            get
            {
                UInt32 data = 0;

                CgosClr.Cgos.CgosVgaGetBacklight(_hCGOS, 0, ref data);
                return new Integer32((int)data);
            }
            set
            {
                if (value == null)
                {
                    Console.WriteLine("value was nothing");
                    throw new ArgumentNullException("value");
                }
                Console.WriteLine(value.TypeCode);
                if (value.TypeCode != SnmpType.Integer32)
                {
                    Console.WriteLine("Invalid type");
                    throw new ArgumentException("Invalid data type.", "value");
                }

                // A negative Integer32 throws an OverflowException here.
                uint percent = Convert.ToUInt32(Convert.ToInt32(value.ToString()));
                // Only 0 to 100 reaches the hardware; a value such as 150 passes the type check
                // but is dropped without an error.
                if ((percent <= 100) && (percent >= 0))
                {
                    CgosClr.Cgos.CgosVgaSetBacklight(_hCGOS, 0, percent);
                }
            }
        }
    }
}
