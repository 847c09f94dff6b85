/*
 * Stand-in for the game engine's native library (Dunia.dll), which can't be had.
 * Exports the FCB_Benchmark_* detection entry points that src/Bindings.cs declares,
 * answering with plain values; under Mono, DllImport("Dunia.dll") resolves to libDunia.so.
 */
#include <unistd.h>

void FCB_Benchmark_SystemDetectionInit(void)
{
}

void FCB_Benchmark_SystemDetectionShutdown(void)
{
}

unsigned char FCB_Benchmark_IsD3D10Supported(void)
{
    return 1;
}

/* 2 maps to the "high" presets (RenderHelper adds one to skip "off") */
int FCB_Benchmark_GetRenderScore(void)
{
    return 2;
}

int FCB_Benchmark_GetHwNbCore(void)
{
    return (int)sysconf(_SC_NPROCESSORS_ONLN);
}

int FCB_Benchmark_GetMaxTextureWidth(void)
{
    return 8192;
}

int FCB_Benchmark_GetMaxTextureHeight(void)
{
    return 8192;
}

/* One of the display modes that the Direct3D stand-in reports */
unsigned char FCB_Benchmark_GetOptimalResolution(unsigned int* resolutionX, unsigned int* resolutionY)
{
    *resolutionX = 1280;
    *resolutionY = 1024;
    return 1;
}
