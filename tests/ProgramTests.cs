/*
 * Drives the WatchDog and SerialInterface console programs end to end by feeding typed lines to
 * their Main and searching what they print. Run loads the program's assembly, swaps the console's
 * input and output, and returns the captured text. Serial tests first store known interface modes
 * through the mxsp calls, so what the program shows reflects a state the test set up.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using mxdev_csif;
using Xunit;

// The programs run through their own Main on a redirected console, so their tests stay in this
// one class, which xunit runs one test at a time.
public class ProgramTests
{
    static string Run(string program, string typed)
    {
        // Main is looked up as a non-public static method on the type named after the program,
        // then invoked with an empty argument array.
        MethodInfo main = Assembly.Load(program).GetType(program + ".Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        var output = new StringWriter();
        Console.SetIn(new StringReader(typed));
        Console.SetOut(output);
        main.Invoke(null, new object[] { new string[0] });
        return output.ToString();
    }

    /// <summary>
    /// Escaping makes the pattern literal, so the quotes in the WatchDog prompt are matched
    /// exactly.
    /// </summary>
    static int Count(string text, string pattern) => Regex.Matches(text, Regex.Escape(pattern)).Count;

    static void SetPort(int port, int mode)
    {
        IntPtr fd = mxdev.mxsp_open();
        Assert.Equal(0, mxdev.mxsp_set_interface(fd, port, mode));
        mxdev.mxsp_close(fd);
    }

    [Fact]
    public void WatchDogPromptsAtEachKeyUntilQ()
    {
        Assert.Equal(3, Count(Run("WatchDog", "\n\nq\n"), "Press \"ENTER\" in 10 seconds"));
    }

    [Fact]
    public void SerialDisplayListsEveryPortWithItsMode()
    {
        for (int port = 1; port <= 4; port++)
            SetPort(port, port - 1);
        string shown = Run("SerialInterface", "1\n0\n");
        Assert.Contains("COM1 = RS232\nCOM2 = RS485 2 Wires\nCOM3 = RS422\nCOM4 = RS485 4 Wires\n", shown);
        Assert.DoesNotContain("COM5", shown);
    }

    [Fact]
    public void SerialSetStoresTheModeThatDisplayThenShows()
    {
        SetPort(2, 0);
        // Choice 2 sets port 2 to mode 2, then choice 1 displays the ports and choice 0 exits.
        string shown = Run("SerialInterface", "2\n2\n2\n1\n0\n");
        Assert.Contains("Set serial interface success!!", shown);
        Assert.Contains("COM2 = RS422", shown);
    }

    [Fact]
    public void SerialSetReportsABadPortABadModeAndARefusedMode()
    {
        // Three set attempts: port "abc", then mode "x", then mode 7, which the call refuses.
        string shown = Run("SerialInterface", "2\nabc\n2\n2\nx\n2\n2\n7\n0\n");
        Assert.Contains("Invalid Port Number!!", shown);
        Assert.Contains("Invalid Interface Mode!!", shown);
        Assert.Contains("Set serial interface failed!!", shown);
        Assert.DoesNotContain("success", shown);
    }

    [Fact]
    public void SerialExitEndsAtTheFirstMenu()
    {
        // Exiting at once must print the title only once.
        Assert.Equal(1, Count(Run("SerialInterface", "0\n"), "Serial Interface Test Program"));
    }
}
