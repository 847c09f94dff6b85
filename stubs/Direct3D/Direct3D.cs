// Stand-in for Managed Direct3D (Microsoft.DirectX.Direct3D), which no registry serves.
// It holds only the members that RenderHelper calls and describes one plain adapter: a handful
// of display modes (one repeated, one in another format) and 2x and 4x anti-aliasing.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.DirectX.Direct3D
{
    public enum Format
    {
        R5G6B5,
        X8R8G8B8
    }

    public enum DeviceType
    {
        Hardware
    }

    public enum MultiSampleType
    {
        TwoSamples = 2,
        FourSamples = 4,
        EightSamples = 8,
        SixteenSamples = 16
    }

    public struct DisplayMode
    {
        public DisplayMode(int width, int height, int refreshRate, Format format)
        {
            m_width = width;
            m_height = height;
            m_refreshRate = refreshRate;
            m_format = format;
        }

        public int Width
        {
            get { return m_width; }
        }

        public int Height
        {
            get { return m_height; }
        }

        public int RefreshRate
        {
            get { return m_refreshRate; }
        }

        public Format Format
        {
            get { return m_format; }
        }

        private int m_width;
        private int m_height;
        private int m_refreshRate;
        private Format m_format;
    }

    public class DisplayModeCollection : IEnumerable
    {
        internal DisplayModeCollection(List<DisplayMode> modes)
        {
            m_modes = modes;
        }

        public IEnumerator GetEnumerator()
        {
            return m_modes.GetEnumerator();
        }

        private List<DisplayMode> m_modes;
    }

    public class AdapterInformation
    {
        public int Adapter
        {
            get { return 0; }
        }

        public DisplayModeCollection SupportedDisplayModes
        {
            get
            {
                List<DisplayMode> modes = new List<DisplayMode>();
                modes.Add(new DisplayMode(1280, 1024, 60, Format.X8R8G8B8));
                modes.Add(new DisplayMode(800, 600, 60, Format.X8R8G8B8));
                modes.Add(new DisplayMode(1024, 768, 75, Format.X8R8G8B8));
                modes.Add(new DisplayMode(1024, 768, 60, Format.X8R8G8B8));
                modes.Add(new DisplayMode(1024, 768, 60, Format.X8R8G8B8));
                modes.Add(new DisplayMode(1920, 1080, 60, Format.X8R8G8B8));
                modes.Add(new DisplayMode(640, 480, 60, Format.R5G6B5));
                return new DisplayModeCollection(modes);
            }
        }
    }

    public class AdapterList
    {
        public AdapterInformation Default
        {
            get { return ms_default; }
        }

        private static AdapterInformation ms_default = new AdapterInformation();
    }

    public static class Manager
    {
        public static AdapterList Adapters
        {
            get { return ms_adapters; }
        }

        /// <summary>
        /// Up to 4 samples are supported, each with one quality level; result is 0 on success.
        /// </summary>
        public static bool CheckDeviceMultiSampleType(int adapter, DeviceType deviceType, Format format, bool windowed, MultiSampleType multiSampleType, out int result, out int qualityLevels)
        {
            // Every argument except the sample type is ignored and the answer is fixed. Managed
            // Direct3D instead asks the driver about the given adapter, device type, format and
            // windowed mode.
            qualityLevels = (multiSampleType <= MultiSampleType.FourSamples) ? 1 : 0;
            result = 0;
            return qualityLevels > 0;
        }

        private static AdapterList ms_adapters = new AdapterList();
    }
}
