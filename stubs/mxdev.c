/* Stand-in for the device library mxdev.dll, which exists only on the device itself.
 * It keeps the device's state in memory for the life of the process: serial ports COM1 to
 * COM4, digital outputs and inputs 0 to 3 (each output wired back to its input), GPIO pins
 * 0 to 3, and a watchdog that ends the process, as the device's reset would, when it is not
 * refreshed in time. Built with gcc into mxdev.dll.so, the name .NET looks for on Linux. */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>
#include <time.h>
#include <pthread.h>

#define PORTS 4

static int sp_mode[PORTS + 1];  /* index 1 to 4, 0 = RS232 */
static int dgio_out[PORTS];
static int gpio_mode[PORTS];
static int gpio_data[PORTS];

static void *handle_open(void) { return calloc(1, 1); }
static void handle_close(void *fd) { free(fd); }

/* Digital I/O and GPIO: ports and pins 0 to 3, each holding 0 or 1 */
static int store_bit(int *table, unsigned int port_no, int value)
{
    if (port_no >= PORTS || (value != 0 && value != 1))
        return -1;
    table[port_no] = value;
    return 0;
}

/* A negative int port turns into a large unsigned one, so it is refused too. */
static int read_bit(const int *table, unsigned int port_no)
{
    return port_no >= PORTS ? -1 : table[port_no];
}

void *mxdgio_open(void) { return handle_open(); }
void mxdgio_close(void *fd) { handle_close(fd); }
int mxdgio_set_output_signal(void *fd, unsigned int port_no, int data) { return store_bit(dgio_out, port_no, data); }
int mxdgio_set_output_signal_high(void *fd, unsigned int port_no) { return store_bit(dgio_out, port_no, 1); }
int mxdgio_set_output_signal_low(void *fd, unsigned int port_no) { return store_bit(dgio_out, port_no, 0); }
int mxdgio_get_output_signal(void *fd, int port_no) { return read_bit(dgio_out, port_no); }
int mxdgio_get_input_signal(void *fd, int port_no) { return read_bit(dgio_out, port_no); }

void *mxgpio_open(void) { return handle_open(); }
void mxgpio_close(void *fd) { handle_close(fd); }
int mxgpio_set_mode(void *fd, unsigned int port_no, int mode) { return store_bit(gpio_mode, port_no, mode); }
int mxgpio_set_data(void *fd, unsigned int port_no, int data) { return store_bit(gpio_data, port_no, data); }
int mxgpio_get_mode(void *fd, unsigned int port_no) { return read_bit(gpio_mode, port_no); }
int mxgpio_get_data(void *fd, unsigned int port_no) { return read_bit(gpio_data, port_no); }

/* Serial interface: modes 0 RS232, 1 RS485 2 wires, 2 RS422, 3 RS485 4 wires */
void *mxsp_open(void) { return handle_open(); }
void mxsp_close(void *fd) { handle_close(fd); }

int mxsp_get_interface(void *fd, int port_index)
{
    return port_index < 1 || port_index > PORTS ? -1 : sp_mode[port_index];
}

int mxsp_set_interface(void *fd, int port_index, int port_interface)
{
    if (port_index < 1 || port_index > PORTS || port_interface < 0 || port_interface > 3)
        return -1;
    sp_mode[port_index] = port_interface;
    return 0;
}

/* Watchdog */
static pthread_mutex_t wdg_lock = PTHREAD_MUTEX_INITIALIZER;
static int wdg_armed;
static unsigned long wdg_seconds;
static long long wdg_deadline; /* ms */
static pthread_t wdg_thread;
static int wdg_thread_started;

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000LL + ts.tv_nsec / 1000000;
}

static void *wdg_watch(void *arg)
{
    for (;;) {
        usleep(100000);
        pthread_mutex_lock(&wdg_lock);
        if (wdg_armed && now_ms() >= wdg_deadline) {
            fprintf(stderr, "mxdev stand-in: watchdog not refreshed in %lu s, the system resets\n", wdg_seconds);
            _exit(1);
        }
        pthread_mutex_unlock(&wdg_lock);
    }
    return arg;
}

void *mxwdg_open(unsigned int time)
{
    pthread_mutex_lock(&wdg_lock);
    wdg_seconds = time;
    wdg_deadline = now_ms() + time * 1000LL;
    wdg_armed = 1;
    if (!wdg_thread_started && pthread_create(&wdg_thread, NULL, wdg_watch, NULL) == 0) {
        pthread_detach(wdg_thread);
        wdg_thread_started = 1;
    }
    pthread_mutex_unlock(&wdg_lock);
    return handle_open();
}

int mxwdg_refresh(void *fd)
{
    pthread_mutex_lock(&wdg_lock);
    wdg_deadline = now_ms() + wdg_seconds * 1000LL;
    pthread_mutex_unlock(&wdg_lock);
    return 0;
}

void mxwdg_close(void *fd)
{
    pthread_mutex_lock(&wdg_lock);
    wdg_armed = 0;
    pthread_mutex_unlock(&wdg_lock);
    handle_close(fd);
}
