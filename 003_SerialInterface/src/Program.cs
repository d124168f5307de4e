/*
 * Runs a console menu that shows or changes the serial interface mode of COM ports through the
 * mxdev library, and repeats until the user enters 0 or input ends. Each choice opens its own
 * handle with mxsp_open and closes it with mxsp_close before the menu shows again, so no handle is
 * kept between choices. Mode numbers, both printed and typed, are indexes into the ifmode table.
 */
using System;
using System.Linq;
using mxdev_csif;

namespace SerialInterface
{
    class Program
    {

        static void Main(string[] args)
        {
            // Each name's position is its mode number: it names the values returned in option 1
            // and is the number listed in option 2, so 0 is RS232 and 3 is RS485 4 Wires.
            String[] ifmode = { "RS232", "RS485 2 Wires", "RS422", "RS485 4 Wires" };
            IntPtr handle = IntPtr.Zero;
            bool exit_flag = false;
            int port = 0;
            int mode = 0;

            do
            {
                Console.WriteLine("Serial Interface Test Program\n");
                Console.WriteLine("\t (0) Exit Program\n");
                Console.WriteLine("\t (1) Display Serial Interface\n");
                Console.WriteLine("\t (2) Set Serial Interface\n");
                switch (Console.ReadLine())
                {
                    #region [Exit Program]
                    case "0":
                    case null:  // end of standard input
                        exit_flag = true;
                        break;
                    #endregion
                    #region [Read Interface Information]
                    case "1":
                        handle = mxdev.mxsp_open();
                        int tmp_port = 1, ret;
                        // Checks ports upward from COM1 and stops at the first negative return, so
                        // a gap in numbering ends the listing. If COM1 and COM2 return modes and
                        // COM3 returns -1, two lines are printed.
                        while (true)
                        {
                            ret = mxdev.mxsp_get_interface(handle, tmp_port);
                            if (ret < 0)
                                break;
                            // A non-negative return is the index of its mode; 4 (SIF_MODE_UNKNOWN)
                            // or more has no entry and shows as Unknown.
                            Console.WriteLine("COM{0} = {1}", tmp_port, ret < ifmode.Length ? ifmode[ret] : "Unknown");
                            tmp_port++;
                        }
                        mxdev.mxsp_close(handle);
                        break;
                    #endregion
                    #region [Test Set Interface]
                    case "2":
                        Console.WriteLine("Input the Port Number (Start from 1): ");
                        try
                        {
                            // A non-numeric entry breaks out of the switch before any handle is
                            // opened. End of input does the same, because int.Parse throws on
                            // null.
                            port = int.Parse(Console.ReadLine());
                        }
                        catch
                        {
                            Console.WriteLine("Invalid Port Number!!");
                            break;
                        }
                        Console.WriteLine("Input the Mode:");
                        for (int i = 0; i < ifmode.Count(); i++)
                            Console.WriteLine("\t{0} = {1}", i, ifmode[i]);
                        try
                        {
                            // Any integer is accepted here, not only those listed, and is passed
                            // to mxsp_set_interface unchanged.
                            mode = int.Parse(Console.ReadLine());
                        }
                        catch
                        {
                            Console.WriteLine("Invalid Interface Mode!!");
                            break;
                        }
                        handle = mxdev.mxsp_open();
                        // Only a return of 0 counts as success; any other value is reported as a
                        // failure.
                        if (mxdev.mxsp_set_interface(handle, port, mode) == 0)
                            Console.WriteLine("Set serial interface success!!");
                        else
                            Console.WriteLine("Set serial interface failed!!");
                        mxdev.mxsp_close(handle);
                        break;
                    #endregion

                }
            } while (!exit_flag);
        }
    }
}
