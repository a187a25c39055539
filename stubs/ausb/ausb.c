/* Stand-in for the instrument maker's driver ausb.dll and the USB instrument behind it, so that WindowsApp1
   runs without them. Not the maker's code: written from WindowsApp1's calls. Built as libausb.so.
   Instrument ID 1 is on the bus while the text file named by AUSB_DATA holds at least one reading, one a line.
   One write may carry several commands separated by commas: *RST and *CLS drop what waits to be read,
   *TRG takes the next reading from the file (in order, starting over after the last), *STB? queues the
   status byte (16 while a reading waits) as decimal text with CR LF; other set-up commands are accepted.
   Each call returns 0 on success. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MYID 1
#define LINESIZE 256

static int started, opened;
static long nextReading;
static char stbAnswer[16], reading[LINESIZE + 2];

/* Counts the readings in the AUSB_DATA file and, when line is given, copies the one at index modulo that count. */
static int readingAt(long index, char *line)
{
    const char *path = getenv("AUSB_DATA");
    FILE *file = path ? fopen(path, "r") : NULL;
    char buf[LINESIZE];
    int count = 0;

    if (!file)
        return 0;
    while (fgets(buf, sizeof buf, file))
        if (buf[strspn(buf, " \t\r\n")])
            count++;
    if (count > 0 && line) {
        index %= count;
        rewind(file);
        while (fgets(buf, sizeof buf, file))
            if (buf[strspn(buf, " \t\r\n")] && index-- == 0) {
                buf[strcspn(buf, "\r\n")] = '\0';
                strcpy(line, buf);
                break;
            }
    }
    fclose(file);
    return count;
}

static int isOpen(int hDev)
{
    return opened && hDev == MYID;
}

int ausb_start(int timeout)
{
    started = 1;
    return 0;
}

int ausb_open(int *hDev, int myid)
{
    if (!started || myid != MYID || readingAt(0, NULL) == 0)
        return 1;
    opened = 1;
    stbAnswer[0] = reading[0] = '\0';
    *hDev = MYID;
    return 0;
}

int ausb_close(int hDev)
{
    if (!isOpen(hDev))
        return 1;
    opened = 0;
    return 0;
}

int ausb_end(void)
{
    if (!started)
        return 1;
    started = opened = 0;
    return 0;
}

int ausb_write(int hDev, void *buf, int count)
{
    char commands[count + 1], *command;

    if (!isOpen(hDev))
        return 1;
    memcpy(commands, buf, count);
    commands[count] = '\0';
    for (command = strtok(commands, ","); command; command = strtok(NULL, ",")) {
        if (!strcmp(command, "*RST") || !strcmp(command, "*CLS")) {
            stbAnswer[0] = reading[0] = '\0';
        } else if (!strcmp(command, "*TRG") && readingAt(nextReading++, reading) > 0) {
            strcat(reading, "\r\n");
        } else if (!strcmp(command, "*STB?")) {
            sprintf(stbAnswer, "%d\r\n", reading[0] ? 16 : 0);
        }
    }
    return 0;
}

int ausb_read(int hDev, void *buf, int bufsize, int *readcount)
{
    char *answer = stbAnswer[0] ? stbAnswer : reading;
    int count = strlen(answer);

    if (!isOpen(hDev) || count == 0)
        return 1;
    if (count > bufsize)
        count = bufsize;
    memcpy(buf, answer, count);
    answer[0] = '\0';
    *readcount = count;
    return 0;
}
