/* A stand-in for Windows' winmm.dll, for running on Linux: built as libwinmm.so beside PuttVis3D.exe,
   where mono finds it for [DllImport("winmm.dll")]. Only waveOutGetNumDevs: the number of ALSA
   playback devices, i.e. lines of /proc/asound/pcm with a "playback" field (0 without sound cards). */
#include <stdio.h>
#include <string.h>

unsigned int waveOutGetNumDevs(void)
{
    char line[512];
    unsigned int count = 0;
    FILE *pcm = fopen("/proc/asound/pcm", "r");
    if (pcm == NULL)
        return 0;
    while (fgets(line, sizeof line, pcm) != NULL)
        if (strstr(line, ": playback ") != NULL)
            count++;
    fclose(pcm);
    return count;
}
