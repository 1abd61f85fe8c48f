/*
 * STAND-IN for urlmon.dll's URLDownloadToFile, which Mono lacks. Mono loads it as liburlmon.so
 * from the program's folder for [DllImport("urlmon.dll")] (AppStatistics, AppStatisticSender,
 * UpdateCheck). It really downloads the URL into the file, through libcurl. Like URLDownloadToFile
 * it takes a URL with spaces and other characters that a URL may not hold as they are: they are
 * percent-encoded, as UTF-8, before libcurl gets the URL.
 * Strings are UTF-16 (LPWStr). The result is S_OK, or INET_E_DOWNLOAD_FAILURE when the URL cannot
 * be fetched (also for an HTTP error status) or the file cannot be written.
 */
#include <curl/curl.h>
#include <stdio.h>
#include <string.h>
#include "../utf16.h"

#define S_OK 0
#define INET_E_DOWNLOAD_FAILURE ((int)0x800C0008)

static void escape_url(const char *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in && n + 4 < size; in++) {
        unsigned char c = (unsigned char)*in;
        if (c <= 0x20 || c >= 0x7F || strchr("\"<>\\^`{|}", c)) n += sprintf(out + n, "%%%02X", c);
        else out[n++] = (char)c;
    }
    out[n] = 0;
}

int URLDownloadToFile(void *caller, const uint16_t *url, const uint16_t *fileName, int reserved, void *callback)
{
    char url8[8192], escaped[3 * sizeof url8], file8[4096];
    to_utf8(url, url8, sizeof url8);
    escape_url(url8, escaped, sizeof escaped);
    to_utf8(fileName, file8, sizeof file8);

    FILE *file = fopen(file8, "wb");
    if (!file) return INET_E_DOWNLOAD_FAILURE;
    CURL *curl = curl_easy_init();
    CURLcode result = CURLE_FAILED_INIT;
    if (curl) {
        curl_easy_setopt(curl, CURLOPT_URL, escaped);
        curl_easy_setopt(curl, CURLOPT_WRITEDATA, file);
        curl_easy_setopt(curl, CURLOPT_FOLLOWLOCATION, 1L);
        curl_easy_setopt(curl, CURLOPT_FAILONERROR, 1L);
        result = curl_easy_perform(curl);
        curl_easy_cleanup(curl);
    }
    return fclose(file) == 0 && result == CURLE_OK ? S_OK : INET_E_DOWNLOAD_FAILURE;
}
