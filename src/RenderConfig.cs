namespace Benchmark
{
using System;
using System.Collections.Generic;
using System.Xml;

using System.Windows.Forms;
using System.Security.Permissions;

/// <summary>
/// Holds one platform's preset and per-setting qualities, and converts them to and from XML and
/// launch arguments.
/// </summary>
public class RenderConfig
{
	private RenderConfigHelper.Quality m_configQuality;
	private RenderConfigHelper.Quality[] m_settingQuality;
	private String m_platformId;


	public RenderConfig(String platformId)
	{
		m_settingQuality = new RenderConfigHelper.Quality[(int)RenderConfigHelper.Setting.MAX];
		m_platformId = platformId;
		SetCurrentConfig(RenderConfigHelper.Quality.OPTIMAL);
	}

	/// <summary>
	/// Copies the settings first; SetCurrentConfig then reloads them from the preset unless the
	/// copied preset is CUSTOM.
	/// </summary>
	public RenderConfig(RenderConfig copy)
	{
		m_settingQuality = new RenderConfigHelper.Quality[(int)RenderConfigHelper.Setting.MAX];
		for (int i = 0; i < (int)RenderConfigHelper.Setting.MAX; i++)
		{
			m_settingQuality[i] = copy.m_settingQuality[i];
		}
		m_platformId = copy.m_platformId;
		SetCurrentConfig(copy.m_configQuality);
	}

	public RenderConfigHelper.Quality GetSettingQuality(RenderConfigHelper.Setting setting)
	{
		return m_settingQuality[(int)setting];
	}

	public void SetSettingQuality(RenderConfigHelper.Setting setting, RenderConfigHelper.Quality quality)
	{
		m_settingQuality[(int)setting] = quality;
		// Changing any single setting turns the config into CUSTOM so the preset no longer
		// overwrites it.
		SetCurrentConfig(RenderConfigHelper.Quality.CUSTOM);
	}

	public RenderConfigHelper.Quality ConfigQuality
	{
		get { return m_configQuality; }
		set { SetCurrentConfig(value); }
	}

	/// <summary>
	/// Set the render configuration (does not apply it, only sets inner values)
	/// </summary>
	/// <param name="quality">the configuration quality</param>
	public void SetCurrentConfig(RenderConfigHelper.Quality quality)
	{
		m_configQuality = quality;
		// CUSTOM keeps the current per-setting values; any other preset overwrites them from the
		// default config XML.
		if (quality != RenderConfigHelper.Quality.CUSTOM)
		{
			RenderConfigHelper.Quality usedQuality = quality;
			if (quality == RenderConfigHelper.Quality.OPTIMAL)
			{
				// read optimal quality for this running HW
				RenderConfigHelper.Quality currentOptimalQuality = RenderHelper.OptimalQuality;
				
				// as the Optimal for D3D10 is not yet tuned, it is identical to the optimal for D3D9 in that case
				if(m_platformId == RenderHelper.D3D10NameId && currentOptimalQuality < RenderConfigHelper.Quality.HIGH)
				{
					// D3D10 never gets an optimal level below HIGH.
					currentOptimalQuality = RenderConfigHelper.Quality.HIGH;
				}

				usedQuality = currentOptimalQuality;
			}


			for (int i = 0; i < (int)RenderConfigHelper.Setting.MAX; i++)
			{
				// Settings with no value in the preset's node keep their previous quality.
				RenderConfigHelper.Instance.GetConfigSettingValue(usedQuality, (RenderConfigHelper.Setting)i, m_platformId, ref m_settingQuality[i]);
			}
		}
	}

	// save the current config (and the current config settings values) to a given xml node
	public void SaveToXml (XmlDocument document, XmlElement rootNode)
	{
		// The element name includes the platform id so each platform's config is saved as a
		// separate element under the same root.
		XmlElement xmlConfig = document.CreateElement ("RenderQualityConfig" + m_platformId);

		xmlConfig.SetAttribute ("configQuality", RenderConfigHelper.Instance.InternalQualityNames[(int) m_configQuality]);

		for (int i = 0; i < (int)RenderConfigHelper.Setting.MAX; i++)
		{
			xmlConfig.SetAttribute (RenderConfigHelper.Instance.GamerProfileSettingNames[i], RenderConfigHelper.Instance.InternalQualityNames[(int) m_settingQuality[i] ]);
		}
		rootNode.AppendChild (xmlConfig);
	}
	
	
	// load the config from a given xml node
	public void LoadFromXml (XmlDocument document, XmlElement rootNode)
	{
		XmlElement xmlConfig = (XmlElement)rootNode.SelectSingleNode ("RenderQualityConfig" + m_platformId);
	
		foreach (XmlAttribute attribute in xmlConfig.Attributes)
		{
			int settingIndex = Array.IndexOf(RenderConfigHelper.Instance.GamerProfileSettingNames, attribute.Name);
			if(settingIndex != -1)
			{
				int settingQuality = Array.IndexOf(RenderConfigHelper.Instance.InternalQualityNames, attribute.Value);
				if(settingIndex == (int)RenderConfigHelper.Setting.SHADOW)
				{
					// check the quality is supported
					List<RenderConfigHelper.Quality> supportedQualityModes = RenderConfigHelper.Instance.GetSettingQualityModes(RenderConfigHelper.Setting.SHADOW, m_platformId);

					// A saved shadow quality the hardware cannot run discards the whole saved
					// config in favour of OPTIMAL.
					if(! supportedQualityModes.Contains((RenderConfigHelper.Quality)settingQuality))
					{
						// use optimal config
						SetCurrentConfig(RenderConfigHelper.Quality.OPTIMAL);
						return;
					}
				}
				
				m_settingQuality[settingIndex] = (RenderConfigHelper.Quality)Array.IndexOf(RenderConfigHelper.Instance.InternalQualityNames, attribute.Value);
			}
		}

		// Applied after the settings so that a CUSTOM preset keeps the values just loaded.
		SetCurrentConfig ( (RenderConfigHelper.Quality)Array.IndexOf (RenderConfigHelper.Instance.InternalQualityNames, xmlConfig.GetAttribute ("configQuality")) );
	
	}

	// build the corresponding renderprofile command line
	public String BuildCommandLine()
	{
		string ret = string.Empty;

		ret += "-RenderProfile_Quality " + RenderConfigHelper.Instance.InternalQualityNames[(int)m_configQuality];

		// if not optimal, keep the extension
		if(m_configQuality != RenderConfigHelper.Quality.OPTIMAL)
		{
			// The optimal id is sent bare, while other presets name platform-specific nodes such
			// as "highd3d10".
			ret += m_platformId;
		}
		ret += " ";

		int i;
		for (i = 0; i < (int)RenderConfigHelper.Setting.MAX; i++)
		{
			ret += "-RenderProfile_CustomQuality_quality_" + RenderConfigHelper.Instance.GamerProfileSettingNames[i] + " " + RenderConfigHelper.Instance.InternalQualityNames[(int)m_settingQuality[i]] + " ";
		}
				
		// Environment and texture quality follow the shading setting rather than having their own
		// controls.
		string globalQualityId = RenderConfigHelper.Instance.InternalQualityNames[(int)m_settingQuality[(int)RenderConfigHelper.Setting.SHADING]];
		ret += "-RenderProfile_CustomQuality_quality_EnvironmentQuality " + globalQualityId + " ";
		ret += "-RenderProfile_CustomQuality_quality_TextureQuality " + globalQualityId + " ";
		
		// use d3d10 as quality in case we what D3D10 render
		ret += "-RenderProfile_CustomQuality_quality_DepthPassQuality ";
		// On D3D10 the depth pass uses the platform's own quality id; otherwise it follows
		// geometry quality.
		if(m_platformId == RenderHelper.D3D10NameId)
		{
			ret += RenderHelper.D3D10NameId;
		}
		else
		{
			String depthPassQualityId = RenderConfigHelper.Instance.InternalQualityNames[(int)m_settingQuality[(int)RenderConfigHelper.Setting.GEOMETRY]];
			ret += depthPassQualityId;
		}
		ret += " ";


		ret += "-RenderProfile_CustomQuality_quality_id custom" + m_platformId + " ";
		return ret;
	}
	
	public void LoadFromGamerProfile(XmlDocument gamerProfileXMLDoc)
	{
		XmlElement xmlConfig = (XmlElement)gamerProfileXMLDoc.SelectSingleNode ("//*[@id=\"custom" + m_platformId + "\"]");
		List<RenderConfigHelper.Quality> shadowQualityModes = RenderConfigHelper.Instance.GetSettingQualityModes(RenderConfigHelper.Setting.SHADOW, m_platformId);
		
		bool resetCustomConfigWhenError = false;
		
		// read custom quality. All options should be present, even if we do not use them
		if (xmlConfig != null)
		{
			for (int i = 0; i < (int)RenderConfigHelper.Setting.MAX; i++)
			{
				string qualityId = xmlConfig.GetAttribute(RenderConfigHelper.Instance.GamerProfileSettingNames[i]);
				// Custom values are matched against config node names, which equal the internal
				// quality names.
				int qualityValue = Array.IndexOf(RenderConfigHelper.Instance.SupportedConfigNodeName, qualityId);

				if(i == (int)RenderConfigHelper.Setting.SHADOW)
				{
					// unsupported shadow mode with this HW, will be detected after RenderProfile reading
					if(! shadowQualityModes.Contains((RenderConfigHelper.Quality)qualityValue))
					{
						// An unsupported shadow value is not stored; it only matters if the render
						// profile then selects CUSTOM.
						resetCustomConfigWhenError = true;
					}
					else
					{
						m_settingQuality[i] = (RenderConfigHelper.Quality)qualityValue;
					}
				}
				else if(qualityValue != -1)
				{
					m_settingQuality[i] = (RenderConfigHelper.Quality)qualityValue;
				}
			}
		}

		XmlElement xmlRenderProfile = (XmlElement)gamerProfileXMLDoc.SelectSingleNode("//RenderProfile");
		
		if(xmlRenderProfile != null)
		{
			string qualityIssuedFromFCSave = xmlRenderProfile.GetAttribute("Quality");
			int qualityValue = -1;
			// Starts at LOW, so OFF is never taken from the profile; names match with or without the
			// platform suffix, and a later match wins.
			for(int i = (int)RenderConfigHelper.Quality.LOW; i <= (int)RenderConfigHelper.Quality.CUSTOM; i++)
			{
				if((qualityIssuedFromFCSave == RenderConfigHelper.Instance.SupportedConfigNodeName[i]) || 
					(qualityIssuedFromFCSave == (RenderConfigHelper.Instance.SupportedConfigNodeName[i] + m_platformId))
				  )
				{
					qualityValue = i;
				}
			}
		
			RenderConfigHelper.Quality quality;

			// unsuported shadow mode detected
			if((qualityValue == -1) || ((qualityValue <= (int)RenderConfigHelper.Quality.ULTRAHIGH) && (! shadowQualityModes.Contains((RenderConfigHelper.Quality)qualityValue))))
			{
				quality = RenderConfigHelper.Quality.OPTIMAL;
			}
			else
			{
				quality = (RenderConfigHelper.Quality)qualityValue;
			}	

			// if the RenderProfile indicates we need to use our custom quality but we have detect an unsupported setting, then we need to use the optimal quality instead
			if(quality ==  RenderConfigHelper.Quality.CUSTOM && resetCustomConfigWhenError)
			{
				quality = RenderConfigHelper.Quality.OPTIMAL;			
			}
			SetCurrentConfig(quality);
		}
		
	}
}
}
