/* Starts the SNMP agent: opens the CGOS board and serves the three scalars on it. */

using System;

using CgosClr;
using Lextm.SharpSnmpLib.Objects;
using Lextm.SharpSnmpLib.Pipeline;

public static class Program
{
    public static void Main()
    {
        UInt32 hCgos = 0;

        if (!Cgos.CgosLibInitialize() || !Cgos.CgosBoardOpen(0, 0, 0, ref hCgos))
        {
            Console.WriteLine("Could not open the CGOS board.");
            return;
        }

        ObjectStore store = new ObjectStore();
        store.Add(new BacklightBrightness(hCgos));
        store.Add(new LEDBrightness(hCgos));
        store.Add(new SetBuzzer(hCgos));
        new SnmpEngine(store).Start();
    }
}
