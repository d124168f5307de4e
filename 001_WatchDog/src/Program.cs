using System;
using mxdev_csif;



namespace WatchDog
{
    class Program
    {
        static void Main(string[] args)
        {
            IntPtr fd;
            UInt32 wdgtout = 10;    //10(S)

            fd = mxdev_csif.mxdev.mxwdg_open(wdgtout);
            while (true)
            {
                Console.WriteLine("Press \"ENTER\" in 10 seconds");
                Console.WriteLine("'q' to exit");
                // 113 is ASCII 'q' and -1 the end of standard input; Read returns one buffered
                // character per call, so each character refreshes once.
                int key = Console.Read();
                if (113 == key || -1 == key) break;
                mxdev_csif.mxdev.mxwdg_refresh(fd);
            }
            mxdev.mxwdg_close(fd);
        }
    }
}
