/*
 * Maps the Quality and Setting enums to the strings used in the embedded default render config
 * XML, the gamer profile attributes and the UI, and answers queries against that XML. Every name
 * array is indexed by enum value, so its entries must follow enum order. A single instance is
 * built on first access to Instance: the constructor fills the arrays, loads the embedded
 * document, then caps RenderHelper.OptimalQuality by the shadow qualities this hardware allows.
 * GetSettingQualityModes filters a setting's quality nodes by platform and, for shadows, by
 * texture size; the other queries build on it or read one preset node.
 */
namespace Benchmark
{
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Security.Permissions;

public class RenderConfigHelper
{
	/// <summary>
	/// unique id of config nodes in the renderconfig
	/// the order must be identical with Quality enum !
	/// </summary>
	private String[] m_supportedConfigNodeName;

	/// <summary>
	/// setting node names
	/// </summary>
	private String[] m_settingNodeName;

	/// <summary>
	/// setting name in the renderprofile section of RenderProfile.FCV
	/// </summary>
	private String[] m_settingGamerProfileName;

	/// <summary>
	/// array that contains the names that will be shown in the ui
	/// </summary>
	private String[] m_supportedExternalSettingName;

	/// <summary>
	/// array that contains the string to be used by the game itself (must be the same as m_supportedConfigNodeName)
	/// </summary>
	private String[] m_supportedInternalQualityName;

	/// <summary>
	/// array that contains the string to be used by the ui
	/// </summary>
	private String[] m_supportedExternalQualityName;

	/// <summary>
	/// default render configuration document
	/// </summary>
	private XmlDocument m_document;

	/// <summary>
	/// OFF through ULTRAHIGH are ordered levels, so numeric comparisons such as "below HIGH" work.
	/// OPTIMAL and CUSTOM name whole configurations, ENABLED and DISABLED serve on/off settings,
	/// and MAX only sizes the name arrays.
	/// </summary>
	public enum Quality
	{
		OFF = 0,
		LOW,
		MEDIUM,
		HIGH,
		VERYHIGH,
		ULTRAHIGH,
		OPTIMAL,
		CUSTOM,
		ENABLED,
		DISABLED,
		MAX
	}

	/// <summary>
	/// Values index the setting name arrays; MAX is their length, not a setting.
	/// </summary>
	public enum Setting
    {
		VEGETATION = 0,
		SHADING,
		TERRAIN,
		GEOMETRY,
		POST_FX,
		TEXTURE,
		SHADOW,
		AMBIENT,
		HDR,
		BLOOM,
		MAX
	}

	/// <summary>
	/// Returns the internal array itself, so a caller writing into it changes every later lookup.
	/// </summary>
	public string[] SupportedConfigNodeName
	{
		get { return m_supportedConfigNodeName; }
	}
	public string[] InternalQualityNames
	{
		get { return m_supportedInternalQualityName; }
	}
	
	public string[] GamerProfileSettingNames
	{
		get { return m_settingGamerProfileName; }
	}

	public string[] QualityNames
	{
		get { return m_supportedExternalQualityName; }
	}
	public string[] SettingNames
	{
		get { return m_supportedExternalSettingName; }
	}

	// gets the supported quality of each settings, in the ui format.
	public List<String> GetSupportedQualityNames(String platformId)
	{
		// A quality is offered only if a preset node with id "name + platformId" exists (e.g.
		// "highd3d10") and the shadow setting supports that quality on the platform.
		List<String> res = new List<String> ();
		
		for (int i = 0; i < (int)Quality.MAX; ++i)
		{
			XmlElement node = (XmlElement)m_document.SelectSingleNode ("/Profile/RenderQuality/quality[@id=\"" + m_supportedConfigNodeName[i] + platformId + "\"]");
			if (node != null)
			{
				List<Quality> qualityModes = GetSettingQualityModes(Setting.SHADOW, platformId);
				if(qualityModes.Contains((Quality)i))
				{
					res.Add(m_supportedExternalQualityName[i]);
				}
			}
		}
		
		// Added without any document check, so the list always ends with Optimal then Custom.
		res.Add(m_supportedExternalQualityName[(int)Quality.OPTIMAL]);
		res.Add(m_supportedExternalQualityName[(int)Quality.CUSTOM]);

		return res;
	}


	/// <summary>
	/// Private so that only Nested creates the instance.
	/// </summary>
	private RenderConfigHelper()
	{
		// init the string mapping. order is important
		m_supportedConfigNodeName = new String[(int)Quality.MAX];
		m_supportedConfigNodeName[(int)Quality.OFF] = "off";
		m_supportedConfigNodeName[(int)Quality.LOW] = "low";
		m_supportedConfigNodeName[(int)Quality.MEDIUM] = "medium";
		m_supportedConfigNodeName[(int)Quality.HIGH] = "high";
		m_supportedConfigNodeName[(int)Quality.VERYHIGH] = "veryhigh";
		m_supportedConfigNodeName[(int)Quality.ULTRAHIGH] = "ultrahigh";
		m_supportedConfigNodeName[(int)Quality.OPTIMAL] = "optimal";
		m_supportedConfigNodeName[(int)Quality.CUSTOM] = "custom";
		// Stored as "1" and "0", so on/off attributes go through the same index lookup as graded
		// qualities.
		m_supportedConfigNodeName[(int)Quality.ENABLED] = "1";
		m_supportedConfigNodeName[(int)Quality.DISABLED] = "0";

		m_settingNodeName = new String[(int)Setting.MAX];
		m_settingNodeName[(int)Setting.VEGETATION] = "Vegetation";
		// SHADING reads the "Water" node and the "WaterQuality" profile attribute, while the UI
		// shows "Shading".
		m_settingNodeName[(int)Setting.SHADING] = "Water";
		m_settingNodeName[(int)Setting.TERRAIN] = "Terrain";
		m_settingNodeName[(int)Setting.GEOMETRY] = "Geometry";
		m_settingNodeName[(int)Setting.POST_FX] = "Post";
		m_settingNodeName[(int)Setting.TEXTURE] = "TextureResolution";
		m_settingNodeName[(int)Setting.SHADOW] = "Shadow";
		m_settingNodeName[(int)Setting.AMBIENT] = "Ambient";
		m_settingNodeName[(int)Setting.HDR] = "Hdr";
		m_settingNodeName[(int)Setting.BLOOM] = "Bloom";

		m_settingGamerProfileName = new String[(int)Setting.MAX];
		m_settingGamerProfileName[(int)Setting.VEGETATION] = "VegetationQuality";
		m_settingGamerProfileName[(int)Setting.SHADING] = "WaterQuality";
		m_settingGamerProfileName[(int)Setting.TERRAIN] = "TerrainQuality";
		m_settingGamerProfileName[(int)Setting.GEOMETRY] = "GeometryQuality";
		m_settingGamerProfileName[(int)Setting.POST_FX] = "PostFxQuality";
		m_settingGamerProfileName[(int)Setting.TEXTURE] = "TextureResolutionQuality";
		m_settingGamerProfileName[(int)Setting.SHADOW] = "ShadowQuality";
		m_settingGamerProfileName[(int)Setting.AMBIENT] = "AmbientQuality";
		m_settingGamerProfileName[(int)Setting.HDR] = "Hdr";
		m_settingGamerProfileName[(int)Setting.BLOOM] = "Bloom";
		
		m_supportedExternalSettingName = new String[(int)Setting.MAX];
		m_supportedExternalSettingName[(int)Setting.VEGETATION] = "Vegetation";
		m_supportedExternalSettingName[(int)Setting.SHADING] = "Shading";
		m_supportedExternalSettingName[(int)Setting.TERRAIN] = "Terrain";
		m_supportedExternalSettingName[(int)Setting.GEOMETRY] = "Geometry";
		m_supportedExternalSettingName[(int)Setting.POST_FX] = "Post FX";
		m_supportedExternalSettingName[(int)Setting.TEXTURE] = "Texture";
		m_supportedExternalSettingName[(int)Setting.SHADOW] = "Shadow";
		m_supportedExternalSettingName[(int)Setting.AMBIENT] = "Ambient";
		m_supportedExternalSettingName[(int)Setting.HDR] = "Hdr";
		m_supportedExternalSettingName[(int)Setting.BLOOM] = "Bloom";
	

		// Same strings as the config node names, assigned in a different order but matching index
		// by index; Array.IndexOf on this array turns a stored string back into a Quality.
		m_supportedInternalQualityName = new String[(int)Quality.MAX];
		m_supportedInternalQualityName[(int)Quality.OFF] = "off";
		m_supportedInternalQualityName[(int)Quality.LOW] = "low";
		m_supportedInternalQualityName[(int)Quality.MEDIUM] = "medium";
		m_supportedInternalQualityName[(int)Quality.HIGH] = "high";
		m_supportedInternalQualityName[(int)Quality.VERYHIGH] = "veryhigh";
		m_supportedInternalQualityName[(int)Quality.ULTRAHIGH] = "ultrahigh";
		m_supportedInternalQualityName[(int)Quality.ENABLED] = "1";
		m_supportedInternalQualityName[(int)Quality.DISABLED] = "0";
		m_supportedInternalQualityName[(int)Quality.OPTIMAL] = "optimal";
		m_supportedInternalQualityName[(int)Quality.CUSTOM] = "custom";

		m_supportedExternalQualityName = new String[(int)Quality.MAX];
		m_supportedExternalQualityName[(int)Quality.OFF] = "Off";
		m_supportedExternalQualityName[(int)Quality.LOW] = "Low";
		m_supportedExternalQualityName[(int)Quality.MEDIUM] = "Medium";
		m_supportedExternalQualityName[(int)Quality.HIGH] = "High";
		m_supportedExternalQualityName[(int)Quality.VERYHIGH] = "Very High";
		m_supportedExternalQualityName[(int)Quality.ULTRAHIGH] = "Ultra High";
		m_supportedExternalQualityName[(int)Quality.ENABLED] = "Yes";
		m_supportedExternalQualityName[(int)Quality.DISABLED] = "No";
		m_supportedExternalQualityName[(int)Quality.OPTIMAL] = "Optimal";
		m_supportedExternalQualityName[(int)Quality.CUSTOM] = "Custom";
		
		m_document = new XmlDocument ();

		System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly ();
		m_document.Load(asm.GetManifestResourceStream("Benchmark.defaultrenderconfig.xml"));

		// Must follow the Load call, since the query reads m_document. D3D9NameId is empty, so no
		// node is excluded by platform, only by texture size.
		List<RenderConfigHelper.Quality> shadowQualityModes = GetSettingQualityModes(RenderConfigHelper.Setting.SHADOW, RenderHelper.D3D9NameId);
		// Takes the last supported mode in document order. Example: modes LOW, MEDIUM, HIGH and an
		// optimal of VERYHIGH (4) give Math.Min(3, 4) = 3, so HIGH.
		int maxShadowQuality = (int)shadowQualityModes[shadowQualityModes.Count-1];

		// RenderHelper already computed an optimal quality based on the render score (see FC2BenchmarkTool.hpp )
		// However we need to double check that my computation of compatible shadow mode is consistent with this render score
		RenderHelper.OptimalQuality = (RenderConfigHelper.Quality)Math.Min(maxShadowQuality, (int)RenderHelper.OptimalQuality);
	
	}

	// singleton
	public static RenderConfigHelper Instance
	{
		// First access runs Nested's static constructor, which the runtime runs once, so every
		// caller gets the same instance.
		get { return Nested.ms_instance; }
	}

	// lazy holder of the singleton instance
	private class Nested
	{
		/// <summary>
		/// An explicit static constructor delays creation until Nested is first touched, which only
		/// Instance does.
		/// </summary>
		static Nested()
		{
			ms_instance = new RenderConfigHelper();
		}

		internal static readonly RenderConfigHelper ms_instance;
	}
	
	// gets the supported quality of a given setting
	public List<String> GetSettingQualityModesNames(RenderConfigHelper.Setting setting, String platformId)
	{
		List<RenderConfigHelper.Quality> qualityModes = GetSettingQualityModes(setting, platformId);

		List<String> qualityNames = new List<string>();

		foreach(RenderConfigHelper.Quality quality in qualityModes)
		{
			// Keeps the order of GetSettingQualityModes, so index n of both lists names the same
			// quality.
			qualityNames.Add(m_supportedExternalQualityName[(int)quality]);
		}

		return qualityNames;
	}

	// gets the quality of a setting in a config
	public Boolean GetConfigSettingValue(Quality config, Setting setting, String platformId, ref Quality quality)
	{
		// Looks up a preset node by id, e.g. MEDIUM on "d3d10" gives "mediumd3d10".
		XmlElement node = (XmlElement)m_document.SelectSingleNode ("/Profile/RenderQuality/quality[@id=\"" + m_supportedConfigNodeName[(int)config] + platformId + "\"]");
		if(node != null)
		{
			// The attribute is named by the gamer profile name, e.g. "ShadowQuality", not by the
			// node name.
			String qualityString = node.GetAttribute(m_settingGamerProfileName[(int)setting]);
			int index = Array.IndexOf(m_supportedInternalQualityName, qualityString);
			if(index != -1)
			{
				quality = (Quality)index;
				return true;
			}		
		}
		// On a missing node or unknown value, quality is left untouched; RenderConfig passes its
		// array slot by ref, so that slot keeps its previous value.
		return false;
	}
	
	// gets the supported quality modes of a given setting
	public List<Quality> GetSettingQualityModes(Setting setting, String platformId)
	{
		// e.g. SHADOW selects /Profile/Shadow/quality.
		XmlNodeList allSettingsForGivenSetting = m_document.SelectNodes("/Profile/" + m_settingNodeName[(int)setting] + "/quality");
		List<Quality> qualityModes = new List<Quality>();

		foreach(XmlNode settingNode in allSettingsForGivenSetting)
		{
			XmlElement elt = (XmlElement)settingNode;

			// An empty platformId keeps every node; otherwise the node is dropped when its
			// UnSupportedPlatforms text contains the id as a substring.
			if(string.IsNullOrEmpty(platformId) || ! elt.GetAttribute("UnSupportedPlatforms").Contains(platformId) )
			{
				if(setting == Setting.SHADOW)
				{
					// Every shadow node needs a numeric CascadedShadowMapSize, or int.Parse
					// throws. The map needs a texture three sizes wide and one high: size 2048
					// needs 6144 by 2048, dropped when MaxTextureWidth is 4096.
					int shadowSize = int.Parse(elt.GetAttribute("CascadedShadowMapSize"));
					int texture_width = shadowSize * 3;
					int texture_height = shadowSize;

					if( (texture_width > RenderHelper.MaxTextureWidth) || (texture_height > RenderHelper.MaxTextureHeight) )
					{
						// skip node
						continue;
					}
				}

				// Node ids not found among the internal quality names are skipped; the result
				// follows document order.
				int qualityId = Array.IndexOf(m_supportedInternalQualityName, elt.GetAttribute("id"));
				if(qualityId != -1)
				{
					qualityModes.Add((Quality)qualityId);
				}	
			}
      }
		return qualityModes;
	}
}
}
