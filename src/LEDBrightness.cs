/* this has been modified to work with CgosClr */

using System;

using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Pipeline;

using CgosClr;

namespace Lextm.SharpSnmpLib.Objects
{
    /// <summary>
    /// Publishes fan 0's dwOutMax limit as a read-write SNMP scalar, using the constructor's handle
    /// and one CGOSFANINFO instance kept for the object's lifetime. Reads fill that shared instance
    /// and report dwOutMax. Writes refresh it first and send it back with only dwOutMax changed, so
    /// the other limits keep their current values.
    /// </summary>
    public sealed class LEDBrightness : ScalarObject
    {
        private UInt32 _hCGOS;
        /// <summary>
        /// Reused by every get and set, and refilled from the fan before each use.
        /// </summary>
        private CGOSFANINFO faninfo;

        public LEDBrightness(uint _hCGOS)
            : base(new ObjectIdentifier("1.3.6.1.4.1.30329.1.1.3.27.0"))
        {
            this._hCGOS = _hCGOS;
            faninfo = new CGOSFANINFO();
        }

        public override ISnmpData Data
        {
            get
            {
                Cgos.CgosFanGetInfo(_hCGOS, 0, faninfo);
                // UInt32.MaxValue is reported as 999, because casting it to int would give -1.
                if (faninfo.dwOutMax == UInt32.MaxValue)
                {
                    /* out of range value */
                    return new Integer32(999);
                }
                else
                {
                    return new Integer32((int)faninfo.dwOutMax);
                }
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.TypeCode != SnmpType.Integer32)
                {
                    throw new ArgumentException("Invalid data type.", "value");
                }

                // A negative Integer32 such as -5 wraps to 4294967291 here and then fails the
                // range check, so it is ignored.
                uint percent = (uint)Convert.ToInt32(value.ToString());

                if ((percent <= 100) && (percent >= 0))
                {
                    // The limits are written only if this fresh read succeeds, so a failed read
                    // never sends back the buffer left from an earlier call.
                    if (Cgos.CgosFanGetInfo(_hCGOS, 0, faninfo))
                    {
                        faninfo.dwOutMax = percent;
                        Cgos.CgosFanSetLimits(_hCGOS, 0, faninfo);
                    }
                }

            }
        }
    }
}
