/* this has been modified to work with CgosClr */

using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Pipeline;
using System;

namespace Lextm.SharpSnmpLib.Objects
{
    /// <summary>
    /// Maps bit 0 of the Cgos I/O port at unit 0 to a read-write SNMP scalar holding 0 or 1. The
    /// getter reads the port and reports that bit, throwing if the read fails. The setter accepts
    /// only Integer32 0 or 1 and clears bit 0 of the direction mask. It then reads the port,
    /// changes only bit 0 and writes the whole word back, so the other bits keep their read values.
    /// </summary>
    public sealed class SetBuzzer : ScalarObject
    {
        private UInt32 _hCGOS;

        public SetBuzzer(UInt32 _hCGOS)
            : base(new ObjectIdentifier("1.3.6.1.4.1.30329.1.1.5.24.0"))
        {
            this._hCGOS = _hCGOS;
        }

        public override ISnmpData Data
        {
            get
            {
                uint dwVal = 0;
                if (!CgosClr.Cgos.CgosIORead(_hCGOS, 0, ref dwVal))
                {
                    throw new ArgumentException("Could not read IO");
                }
                if ((dwVal & 0x01) == 0x01)
                {
                    return new Integer32(1);
                }
                else
                {
                    return new Integer32(0);
                }
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Rejects anything but Integer32 0 or 1; for example 2 raises the same exception
                // as a wrong type.
                if ((value.TypeCode != SnmpType.Integer32) ||
                            Convert.ToInt32(value.ToString()) > 1 ||
                            Convert.ToInt32(value.ToString()) < 0)
                {
                    throw new ArgumentException("Invalid data type.", "value");
                }

                uint uiDirection = 0;
                uint uiData = 0;

                CgosClr.Cgos.CgosIOGetDirection(_hCGOS, 0, ref uiDirection);
                // The mask 0xFFFFFFFE clears bit 0 and keeps the other 31 direction bits
                // unchanged.
                if ((uiDirection & 0x01) == 0x01)
                {
                    uiDirection &= 0xFFFFFFFE;
                }
                CgosClr.Cgos.CgosIOSetDirection(_hCGOS, 0, uiDirection);

                CgosClr.Cgos.CgosIORead(_hCGOS, 0, ref uiData);
                // Read-modify-write: a read of 0x06 stays 0x06 for value 0 and becomes 0x07 for
                // value 1.
                if (Convert.ToInt32(value.ToString()) == 0)
                {
                    if ((uiData & 0x01) == 0x01)
                    {
                        uiData &= 0xFFFFFFFE;
                    }
                }
                else
                {
                    uiData |= 0x1;
                }

                CgosClr.Cgos.CgosIOWrite(_hCGOS, 0, uiData);
            }
        }
    }
}
