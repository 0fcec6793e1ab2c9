/* Tests of the agent's jobs through Program.Main, and of the branches they rest on. */

using System;
using System.IO;

using CgosClr;
using Lextm.SharpSnmpLib.Objects;
using Xunit;

// The stand-in board is static, so all tests stay in this one class and run one at a time.
public class AgentTests
{
    private const string Backlight = "1.3.6.1.4.1.30329.1.1.3.2.0";
    private const string Led = "1.3.6.1.4.1.30329.1.1.3.27.0";
    private const string Buzzer = "1.3.6.1.4.1.30329.1.1.5.24.0";

    private static UInt32 Board()
    {
        UInt32 hCgos = 0;
        Cgos.CgosBoardOpen(0, 0, 0, ref hCgos);
        return hCgos;
    }

    // Answers only: the scalars' own console lines are left out.
    private static string[] Run(params string[] requests)
    {
        StringWriter output = new StringWriter();
        // The trailing newline makes the last request a full line, and when the reader runs dry
        // Start stops and Main returns.
        Console.SetIn(new StringReader(string.Join("\n", requests) + "\n"));
        Console.SetOut(output);
        Program.Main();
        // Every answer begins with its identifier, and each identifier here starts with "1.", so
        // this keeps answers and drops other lines, usage replies included.
        return Array.FindAll(output.ToString().Split('\n'), line => line.StartsWith("1."));
    }

    [Fact]
    public void BacklightIsSetAndReadBack()
    {
        string[] answers = Run("set " + Backlight + " 40", "get " + Backlight,
            "set " + Backlight + " 150", "set " + Backlight + " abc");

        // A set of 150 is expected to be answered with the kept value 40 rather than badValue,
        // while a value that is no number must give badValue.
        Assert.Equal(new[] { Backlight + " = 40", Backlight + " = 40", Backlight + " = 40" },
            answers[0..3]);
        Assert.StartsWith(Backlight + ": badValue", answers[3]);
        UInt32 setting = 0;
        Assert.True(Cgos.CgosVgaGetBacklight(Board(), 0, ref setting));
        Assert.Equal(40u, setting);
    }

    [Fact]
    public void LedBrightnessIsSetAndReadBack()
    {
        string[] answers = Run("set " + Led + " 60", "get " + Led, "set " + Led + " 101");

        // As with the backlight, a set of 101 is expected to keep 60.
        Assert.Equal(new[] { Led + " = 60", Led + " = 60", Led + " = 60" }, answers);
        CGOSFANINFO info = new CGOSFANINFO();
        Assert.True(Cgos.CgosFanGetInfo(Board(), 0, info));
        Assert.Equal(60u, info.dwOutMax);
    }

    [Fact]
    public void BuzzerDrivesIoBitZeroAsOutput()
    {
        // Bit 0 starts as an input (1 means input), so after the set 0xF0F1 with bit 0 cleared
        // gives 0xF0F0, with every other bit unchanged.
        Cgos.CgosIOSetDirection(Board(), 0, 0xF0F1);

        string[] answers = Run("set " + Buzzer + " 1");
        UInt32 data = 0;
        UInt32 direction = 0;
        Cgos.CgosIORead(Board(), 0, ref data);
        Cgos.CgosIOGetDirection(Board(), 0, ref direction);
        Assert.Equal(new[] { Buzzer + " = 1" }, answers);
        Assert.Equal(1u, data & 1);
        Assert.Equal(0xF0F0u, direction);

        answers = Run("set " + Buzzer + " 0", "set " + Buzzer + " 2");
        Assert.Equal(Buzzer + " = 0", answers[0]);
        Assert.StartsWith(Buzzer + ": badValue", answers[1]);
    }

    [Fact]
    public void LedBrightnessReads999WithoutOutputLimit()
    {
        // All ones in dwOutMax means no limit is set, which the scalar is expected to report as
        // 999.
        CGOSFANINFO info = new CGOSFANINFO();
        info.dwOutMax = UInt32.MaxValue;
        Cgos.CgosFanSetLimits(Board(), 0, info);

        Assert.Equal("999", new LEDBrightness(Board()).Data.ToString());
    }

    [Fact]
    public void BuzzerReadWithUnknownHandleThrows()
    {
        Assert.Throws<ArgumentException>(() => new SetBuzzer(0).Data);
    }
}
