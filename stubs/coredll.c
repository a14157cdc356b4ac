/* Stand-in for the phone's system library coredll.dll, which these machines lack: the three
 * functions that SoundPlayer and Vibration call. No sound is played and nothing vibrates; each
 * call prints one line to stderr, so a run shows the sound and the vibration. Built as
 * libcoredll.so and libCoreDll.DLL.so, the two names under which Mono looks for it. */
#include <stdio.h>
#include <string.h>
#include <stdint.h>

#define SND_MEMORY 0x0004
#define NLED_COUNT_INFO_ID 0

/* With SND_MEMORY, sound is the whole WAV file in memory: its RIFF header tells its length. */
int PlaySound(const unsigned char *sound, void *module, int flags)
{
	uint32_t size = 0;
	if ((flags & SND_MEMORY) && sound && memcmp(sound, "RIFF", 4) == 0)
		memcpy(&size, sound + 4, 4);
	fprintf(stderr, "coredll: PlaySound %u bytes of WAV\n", size + 8);
	return 1;
}

/* One LED: the vibrator. */
int NLedGetDeviceInfo(uint32_t id, int32_t *output)
{
	fprintf(stderr, "coredll: NLedGetDeviceInfo %u\n", id);
	if (id != NLED_COUNT_INFO_ID)
		return 0;
	output[0] = 1;
	return 1;
}

/* settings: LedNum, then OffOnBlink (0 off, 1 on). */
int NLedSetDevice(uint32_t id, const uint32_t *settings)
{
	fprintf(stderr, "coredll: NLedSetDevice led %u %s\n", settings[0], settings[1] ? "on" : "off");
	return 1;
}
