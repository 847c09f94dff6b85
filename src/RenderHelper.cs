namespace Benchmark
{
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;

/// <summary>
/// Helper class to keep track of one display mode
/// Also provides sort methods, to search more easily in lists of supported display modes
/// </summary>
class RenderDisplayMode
{
	/// <summary>
	/// Width in pixels; part of the identity used to drop duplicate modes and of the sort key.
	/// </summary>
	public int Width
	{
		get { return m_width; }
		set { m_width = value; }
	}

	public int Height
	{
		get { return m_height; }
		set { m_height = value; }
	}

	public int RefreshRate
	{
		get { return m_refreshRate; }
		set { m_refreshRate = value; }
	}

	public RenderDisplayMode(int width, int height, int refreshRate)
	{
		m_width = width;
		m_height = height;
		m_refreshRate = refreshRate;
	}
	public override string ToString()
	{
		return m_width.ToString() + "x" + m_height.ToString() + " (" + m_refreshRate.ToString() + "Hz)";
	}

	private int m_width;
	private int m_height;
	private int m_refreshRate;
}

/// <summary>
/// Static facade over the default adapter's capabilities, filled once by the static constructor on
/// first use.
/// </summary>
internal class RenderHelper
{
	/// <summary>
	/// Helper enum to keep track of antialiasing types
	/// </summary>
	public enum AntiAliasingType
	{
		NONE = 0,
		TWO_SAMPLES,
		FOUR_SAMPLES,
		EIGHT_SAMPLES,
		SIXTEEN_SAMPLES,
		MAX
	}


	static RenderHelper()
	{
		ms_renderDisplayModes = new List<RenderDisplayMode>();

		ms_HasD3D10Support = Bindings.FCB_Benchmark_IsD3D10Supported();

		// The render score is shifted by one so that score 0 maps to LOW, skipping OFF;
		// RenderConfigHelper later caps this at the highest shadow quality the hardware allows.
		ms_optimalQuality = (RenderConfigHelper.Quality)(Bindings.FCB_Benchmark_GetRenderScore() + 1 );

		DisplayModeCollection displayModes = Manager.Adapters.Default.SupportedDisplayModes;
		
		ms_maxTextureWidth = Bindings.FCB_Benchmark_GetMaxTextureWidth();
		ms_maxTextureHeight = Bindings.FCB_Benchmark_GetMaxTextureHeight();

		// When the native query fails, 800x600 is used as the fallback optimal resolution.
		if (! Bindings.FCB_Benchmark_GetOptimalResolution(out ms_optimalResolutionX, out ms_optimalResolutionY))
		{
			ms_optimalResolutionX = 800;
			ms_optimalResolutionY = 600;
		}

		// Only keep track of X8R8G8B8 display modes that are not in the display mode list yet
		foreach(DisplayMode displayMode in displayModes)
		{
			if (displayMode.Format == Format.X8R8G8B8)
			{
				RenderDisplayMode renderDisplayMode = new RenderDisplayMode(displayMode.Width, displayMode.Height, displayMode.RefreshRate);
				// Linear search keeps the list free of duplicates; the adapter can report the same
				// size and rate more than once, so without it the dialog would list repeats.
				bool isInList = false;
				foreach(RenderDisplayMode rdm in ms_renderDisplayModes)
				{
					if ((rdm.Width == renderDisplayMode.Width) && (rdm.Height == renderDisplayMode.Height) && (rdm.RefreshRate == renderDisplayMode.RefreshRate))
					{
						isInList = true;
						break;
					}
				}
				if (! isInList)
				{
					ms_renderDisplayModes.Add(renderDisplayMode);
				}
			}
		}
		
		// Sort the supported displayModes list, so the dialogbox display it in order
		ms_renderDisplayModes.Sort(CompareRenderDisplayModeByWidthHeightRefreshRate);

		// Indexed by AntiAliasingType, so MAX sizes the array and every entry below MAX must be
		// filled here.
		ms_antiAliasingInfos = new AntiAliasingInfo[(int)AntiAliasingType.MAX];

		// Anti-aliasing disabled
		ms_antiAliasingInfos[(int)AntiAliasingType.NONE].m_name = "None";
		ms_antiAliasingInfos[(int)AntiAliasingType.NONE].m_supported = true;
		ms_antiAliasingInfos[(int)AntiAliasingType.NONE].m_commandLine = "-RenderProfile_MultiSampleMode 0 -RenderProfile_MultiSampleLevel 0 -RenderProfile_AlphaToCoverage 0 ";

		// Two samples anti aliasing
		ms_antiAliasingInfos[(int)AntiAliasingType.TWO_SAMPLES].m_name = "2x";
		// Each level is probed separately; the strings and names are set even when a level is
		// unsupported, so callers must check m_supported.
		ms_antiAliasingInfos[(int)AntiAliasingType.TWO_SAMPLES].m_supported = CheckAntiAliasingSupport(MultiSampleType.TwoSamples);
		ms_antiAliasingInfos[(int)AntiAliasingType.TWO_SAMPLES].m_commandLine = "-RenderProfile_MultiSampleMode 2 -RenderProfile_MultiSampleLevel 0 -RenderProfile_AlphaToCoverage 1 ";

		// Four samples anti aliasing (commonly called 4x)
		ms_antiAliasingInfos[(int)AntiAliasingType.FOUR_SAMPLES].m_name = "4x";
		ms_antiAliasingInfos[(int)AntiAliasingType.FOUR_SAMPLES].m_supported = CheckAntiAliasingSupport(MultiSampleType.FourSamples);
		ms_antiAliasingInfos[(int)AntiAliasingType.FOUR_SAMPLES].m_commandLine = "-RenderProfile_MultiSampleMode 4 -RenderProfile_MultiSampleLevel 0 -RenderProfile_AlphaToCoverage 1 ";

		// Eight samples anti aliasing (commonly called 8x)
		ms_antiAliasingInfos[(int)AntiAliasingType.EIGHT_SAMPLES].m_name = "8x";
		ms_antiAliasingInfos[(int)AntiAliasingType.EIGHT_SAMPLES].m_supported = CheckAntiAliasingSupport(MultiSampleType.EightSamples);
		ms_antiAliasingInfos[(int)AntiAliasingType.EIGHT_SAMPLES].m_commandLine = "-RenderProfile_MultiSampleMode 8 -RenderProfile_MultiSampleLevel 0 -RenderProfile_AlphaToCoverage 1 ";

		// 16 samples anti aliasing (commonly called 16x)
		ms_antiAliasingInfos[(int)AntiAliasingType.SIXTEEN_SAMPLES].m_name = "16x";
		ms_antiAliasingInfos[(int)AntiAliasingType.SIXTEEN_SAMPLES].m_supported = CheckAntiAliasingSupport(MultiSampleType.SixteenSamples);
		ms_antiAliasingInfos[(int)AntiAliasingType.SIXTEEN_SAMPLES].m_commandLine = "-RenderProfile_MultiSampleMode 16 -RenderProfile_MultiSampleLevel 0 -RenderProfile_AlphaToCoverage 1 ";

	}

	public static AntiAliasingInfo[] AntiAliasingInfos
	{
		get { return ms_antiAliasingInfos; }
	}

	public static RenderConfigHelper.Quality OptimalQuality
	{
		get { return ms_optimalQuality; }
		set { ms_optimalQuality = value; }
	}
	public static int MaxTextureWidth
	{
		get { return ms_maxTextureWidth; }
	}
	public static int MaxTextureHeight
	{
		get { return ms_maxTextureHeight; }
	}
	public static uint OptimalResolutionX
	{
		get { return ms_optimalResolutionX; }
	}
	public static uint OptimalResolutionY
	{
		get { return ms_optimalResolutionY; }
	}
	public static List<RenderDisplayMode> SupportedRenderDisplayModes
	{
		get { return ms_renderDisplayModes; }
	}
	public static bool HasD3D10Support
	{
		get { return ms_HasD3D10Support; }
	}

	/// <summary>
	/// The D3D9 id is empty, so D3D9 node ids and command-line suffixes carry no platform
	/// extension.
	/// </summary>
	public static String D3D9NameId
	{
		get { return ""; }
	}

	public static String D3D10NameId
	{
		get { return "d3d10"; }
	}

	// Comparator for render display mode. It compares width, height and refresh rate, in that order
	private static int CompareRenderDisplayModeByWidthHeightRefreshRate(RenderDisplayMode dm1, RenderDisplayMode dm2)
	{
		// first the width
		if (dm1.Width < dm2.Width)
		{
			return -1;
		}
		if (dm1.Width == dm2.Width)
		{
			// then the height
			if (dm1.Height < dm2.Height)
			{
				return -1;
			}
			if (dm1.Height == dm2.Height)
			{
				// and finally, the refresh rate
				if (dm1.RefreshRate < dm2.RefreshRate)
				{
					return -1;
				}
				if (dm1.RefreshRate == dm2.RefreshRate)
				{
					return 0;
				}
			}
		}
		// Reached when dm1 is greater on the first field that differs, giving an ascending order
		// by width, then height, then refresh rate.
		return 1;
	}

	private static bool CheckAntiAliasingSupport(MultiSampleType multiSampleType)
	{
		int adapter = Manager.Adapters.Default.Adapter;
		int result;
		int qualityLevels = 0;
		// A level counts as supported only if the check succeeds and the quality level count is
		// positive; a zero count is treated as unsupported.
		if (Manager.CheckDeviceMultiSampleType(adapter, DeviceType.Hardware, Format.X8R8G8B8, false, multiSampleType, out result, out qualityLevels) && qualityLevels > 0)
		{
			return true;
		}
		return false;
	}

	private static List<RenderDisplayMode> ms_renderDisplayModes;
	private static AntiAliasingInfo[] ms_antiAliasingInfos;
	private static bool ms_HasD3D10Support;
	private static RenderConfigHelper.Quality ms_optimalQuality;
	private static int ms_maxTextureWidth;
	private static int ms_maxTextureHeight;
	private static uint ms_optimalResolutionX;
	private static uint ms_optimalResolutionY;
}


}
