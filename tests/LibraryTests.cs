/*
 * Checks round trips through the mxdev digital I/O and GPIO calls. Each test opens a handle, sets
 * a pin, reads the value back, expects a negative result for out-of-range pins, and then closes
 * the handle.
 */
using System;
using mxdev_csif;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void DigitalOutputReadsBackAsOutputAndInput()
    {
        IntPtr fd = mxdev.mxdgio_open();
        Assert.Equal(0, mxdev.mxdgio_set_output_signal_high(fd, 1));
        Assert.Equal(1, mxdev.mxdgio_get_output_signal(fd, 1));
        // Pin 1's input reading is expected to follow its output, so setting the output high shows
        // 1 on both reads.
        Assert.Equal(1, mxdev.mxdgio_get_input_signal(fd, 1));
        Assert.Equal(0, mxdev.mxdgio_set_output_signal_low(fd, 1));
        Assert.Equal(0, mxdev.mxdgio_get_output_signal(fd, 1));
        Assert.Equal(0, mxdev.mxdgio_get_input_signal(fd, 1));
        Assert.Equal(0, mxdev.mxdgio_set_output_signal(fd, 1, 1));
        Assert.Equal(1, mxdev.mxdgio_get_output_signal(fd, 1));
        // Pins 4 and -1 are outside the accepted range, so only the sign of the result is checked.
        Assert.True(mxdev.mxdgio_set_output_signal_high(fd, 4) < 0);
        Assert.True(mxdev.mxdgio_get_input_signal(fd, -1) < 0);
        mxdev.mxdgio_close(fd);
    }

    [Fact]
    public void GpioModeAndDataReadBackAsSet()
    {
        IntPtr fd = mxdev.mxgpio_open();
        Assert.Equal(0, mxdev.mxgpio_set_mode(fd, 2, 1));
        Assert.Equal(0, mxdev.mxgpio_set_data(fd, 2, 1));
        Assert.Equal(1, mxdev.mxgpio_get_mode(fd, 2));
        Assert.Equal(1, mxdev.mxgpio_get_data(fd, 2));
        Assert.True(mxdev.mxgpio_set_data(fd, 4, 1) < 0);
        mxdev.mxgpio_close(fd);
    }
}
