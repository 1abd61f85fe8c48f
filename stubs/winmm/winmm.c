/*
 * STAND-IN for the Windows multimedia library winmm.dll, which Mono lacks. Mono loads it as
 * libwinmm.so from the program's folder for [DllImport("winmm.dll")]. It offers mciSendStringW with
 * the MCI commands that Aufgaben.Tools.MP3Player sends and keeps the state of each alias:
 *   open "<file>" [type <t>] alias <a>   the file must exist and be readable
 *   play <a>                             "plays" for PLAY_SECONDS, then the mode is "stopped"
 *   stop <a>, close <a>, status <a> mode ("playing" or "stopped")
 * There is no sound device: nothing is decoded and nothing is heard. A play lasts a fixed
 * PLAY_SECONDS whatever the file holds, as the length of an audio file is not read.
 * Errors are the MCI error numbers of Windows. Strings are UTF-16, as CharSet.Unicode passes them.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "../utf16.h"

#define PLAY_SECONDS 2.0
#define MAX_DEVICES 16
#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_MISSING_PARAMETER 273
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_OUT_OF_MEMORY 258
#define MCIERR_DUPLICATE_ALIAS 289
#define MCIERR_PARAM_OVERFLOW 256

struct device {
    int used;
    char alias[128];
    int playing;
    struct timespec started;
};

static struct device devices[MAX_DEVICES];

static double seconds_since(const struct timespec *t)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (double)(now.tv_sec - t->tv_sec) + (now.tv_nsec - t->tv_nsec) / 1e9;
}

static struct device *find(const char *alias)
{
    for (int i = 0; i < MAX_DEVICES; i++)
        if (devices[i].used && strcmp(devices[i].alias, alias) == 0) return &devices[i];
    return NULL;
}

/* Reads the next word, or a "quoted" string, of *p into out (at most size-1 bytes). */
static int next_word(const char **p, char *out, size_t size)
{
    const char *s = *p;
    size_t n = 0;
    while (*s == ' ') s++;
    if (!*s) return 0;
    char end = ' ';
    if (*s == '"') { end = '"'; s++; }
    while (*s && *s != end) { if (n + 1 < size) out[n++] = *s; s++; }
    if (*s == '"') s++;
    out[n] = 0;
    *p = s;
    return 1;
}

static int answer(const char *text, uint16_t *ret, int retLength)
{
    if (!ret || retLength <= 0) return 0;
    if ((int)strlen(text) >= retLength) return MCIERR_PARAM_OVERFLOW;
    for (; *text; text++) *ret++ = (uint16_t)*text;
    *ret = 0;
    return 0;
}

static int open_device(const char *args)
{
    char file[1024], word[128], alias[128] = "";
    if (!next_word(&args, file, sizeof file)) return MCIERR_MISSING_PARAMETER;
    while (next_word(&args, word, sizeof word)) {
        if (strcmp(word, "alias") == 0 && !next_word(&args, alias, sizeof alias)) return MCIERR_MISSING_PARAMETER;
        if (strcmp(word, "type") == 0 && !next_word(&args, word, sizeof word)) return MCIERR_MISSING_PARAMETER;
    }
    if (!*alias) snprintf(alias, sizeof alias, "%.127s", file);
    if (find(alias)) return MCIERR_DUPLICATE_ALIAS;
    FILE *f = fopen(file, "rb");
    if (!f) return MCIERR_FILE_NOT_FOUND;
    fclose(f);
    for (int i = 0; i < MAX_DEVICES; i++)
        if (!devices[i].used) {
            memset(&devices[i], 0, sizeof devices[i]);
            devices[i].used = 1;
            snprintf(devices[i].alias, sizeof devices[i].alias, "%s", alias);
            return 0;
        }
    return MCIERR_OUT_OF_MEMORY;
}

int mciSendStringW(const uint16_t *command, uint16_t *returnString, int returnLength, void *hwndCallback)
{
    char text[2048], verb[32], alias[128], item[32];
    const char *p = text;
    (void)hwndCallback;
    if (!command) return MCIERR_MISSING_PARAMETER;
    to_utf8(command, text, sizeof text);
    if (returnString && returnLength > 0) returnString[0] = 0;
    if (!next_word(&p, verb, sizeof verb)) return MCIERR_MISSING_PARAMETER;
    if (strcmp(verb, "open") == 0) return open_device(p);

    if (!next_word(&p, alias, sizeof alias)) return MCIERR_MISSING_PARAMETER;
    struct device *d = find(alias);
    if (!d) return MCIERR_INVALID_DEVICE_NAME;
    if (d->playing && seconds_since(&d->started) >= PLAY_SECONDS) d->playing = 0;

    if (strcmp(verb, "play") == 0) {
        d->playing = 1;
        clock_gettime(CLOCK_MONOTONIC, &d->started);
        return 0;
    }
    if (strcmp(verb, "stop") == 0) { d->playing = 0; return 0; }
    if (strcmp(verb, "close") == 0) { d->used = 0; return 0; }
    if (strcmp(verb, "status") == 0) {
        if (!next_word(&p, item, sizeof item)) return MCIERR_MISSING_PARAMETER;
        if (strcmp(item, "mode") != 0) return MCIERR_UNRECOGNIZED_COMMAND;
        return answer(d->playing ? "playing" : "stopped", returnString, returnLength);
    }
    return MCIERR_UNRECOGNIZED_COMMAND;
}
