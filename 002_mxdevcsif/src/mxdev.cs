using System;
using System.Runtime.InteropServices;

namespace mxdev_csif
{
    /// <summary>
    /// The values are distinct mode codes, not bits. Compare them with ==, not HasFlag: 0x3 holds
    /// both the 0x1 and 0x2 bits, so RS485_4W.HasFlag(SIF_MODE_RS422) and
    /// RS485_4W.HasFlag(SIF_MODE_RS485_2W) are both true.
    /// </summary>
    [Flags]
    public enum _SERIALIF_MODE_
    {
        /// <summary>
        /// Zero is the default value of this enum, so an uninitialized _SERIALIF_MODE_ field reads
        /// as RS232.
        /// </summary>
        SIF_MODE_RS232  = 0x0,
        SIF_MODE_RS485_2W = 0x1,
        SIF_MODE_RS422 = 0x2,
        SIF_MODE_RS485_4W = 0x3,
        /// <summary>
        /// This sits just above the four real modes, 0x0 to 0x3. Range checks on a mode should
        /// treat 4 and above as not a usable interface.
        /// </summary>
        SIF_MODE_UNKNOWN = 0x4
    };
    /// <summary>
    /// This class holds only static P/Invoke declarations and no state. The caller owns every
    /// IntPtr returned by an open call and must release it with the close call of the same family
    /// (dgio, gpio, sp or wdg). It must pass that handle only to functions with the same prefix.
    /// The class never closes handles by itself, so a dropped handle stays open.
    /// </summary>
    public class mxdev
    {   /// Return Type: FILE*
        /// <summary>
        /// SetLastError=true on every import lets the caller read Marshal.GetLastWin32Error right
        /// after a call, before any other interop call overwrites it. CharSet has no effect here
        /// because none of these signatures pass strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_open")]
        public static extern System.IntPtr mxdgio_open();

        /// Return Type: void
        ///fd: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_close")]
        public static extern void mxdgio_close(System.IntPtr fd);
        

          /// Return Type: int
          ///fd: FILE*
          ///port_no: uint
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_set_output_signal_high")]
        public static extern int  mxdgio_set_output_signal_high (System.IntPtr fd, uint  port_no);

        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_set_output_signal_low")]
        public static extern int  mxdgio_set_output_signal_low (System.IntPtr fd, uint  port_no);
        
        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        ///data: /* unsigned int */int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_set_output_signal")]
        public static extern int  mxdgio_set_output_signal (System.IntPtr fd, uint  port_no, int data);

        /// Return Type: int
        ///fd: FILE*
        ///port_no: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_get_input_signal")]
        public static extern int  mxdgio_get_input_signal (System.IntPtr fd, int  port_no);

        /// Return Type: int
        ///fd: FILE*
        ///port_no: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxdgio_get_output_signal")]
        public static extern int  mxdgio_get_output_signal (System.IntPtr fd, int  port_no);
        
        /// Return Type: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_open")]
        public static extern System.IntPtr  mxgpio_open ();

        /// Return Type: void
        ///fd: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_close")]
        public static extern void  mxgpio_close (System.IntPtr fd);
        

        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        ///mode: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_set_mode")]
        public static extern int  mxgpio_set_mode (System.IntPtr fd, uint  port_no, int mode);


        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_get_mode")]
        public static extern int  mxgpio_get_mode (System.IntPtr fd, uint  port_no);


        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        ///data: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_set_data")]
        public static extern int  mxgpio_set_data (System.IntPtr fd, uint  port_no, int data);


        /// Return Type: int
        ///fd: FILE*
        ///port_no: uint
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxgpio_get_data")]
        public static extern int  mxgpio_get_data (System.IntPtr fd, uint  port_no);
        

        /// Return Type: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxsp_open")]
        public static extern System.IntPtr mxsp_open ();


        /// Return Type: void
        ///fd: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxsp_close")]
        public static extern void  mxsp_close (System.IntPtr fd);


        /// Return Type: int
        ///fd: FILE*
        ///port_index: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxsp_get_interface")]
        public static extern int  mxsp_get_interface (System.IntPtr fd, int  port_index);


        /// Return Type: int
        ///fd: FILE*
        ///port_index: int
        ///port_interface: int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxsp_set_interface")]
        public static extern int  mxsp_set_interface (System.IntPtr fd, int  port_index, int  port_interface);
        

        /// Return Type: FILE*
        ///time: ULONG->unsigned int
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxwdg_open")]
        public static extern System.IntPtr mxwdg_open ( uint time);

        /// Return Type: int
        ///fd: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxwdg_refresh")]
        public static extern int  mxwdg_refresh (System.IntPtr fd);

        /// Return Type: void
        ///fd: FILE*
        [System.Runtime.InteropServices.DllImportAttribute("mxdev.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, EntryPoint="mxwdg_close")]
        public static extern void mxwdg_close (System.IntPtr fd);
        
    }
}
