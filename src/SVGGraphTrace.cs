namespace Benchmark
{
	using System.Collections.Generic;

	/// <summary>
	/// Represents a trace on the SVG graph. A trace is a set of ordered points, with the corresponding details about
	/// the trace (color and so on)
	/// </summary>
	public class SVGGraphTrace
	{
		public enum TraceFillType
		{
			NONE,
			UNDER
		}

		public SVGGraphTrace()
		{
			m_name = string.Empty;
			m_data = new List<Vec2>();
			// Defaults draw a black line with no fill and no legend entry.
			m_color = "#000000";
			m_fillType = TraceFillType.NONE;
			m_fill = string.Empty;
			// Opacity defaults to fully opaque; the value applies to the fill when FillType is
			// UNDER.
			m_fillOpacity = 1.0f;
			m_showLegend = false;
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		public List<Vec2> Data
		{
			get { return m_data; }
			set { m_data = value; }
		}
		public string Color
		{
			get { return m_color; }
			set { m_color = value; }
		}
		public TraceFillType FillType
		{
			get { return m_fillType; }
			set { m_fillType = value; }
		}
		public string Fill
		{
			get { return m_fill; }
			set { m_fill = value; }
		}
		public float FillOpacityFactor
		{
			get { return m_fillOpacity; }
			set { m_fillOpacity = value; }
		}
		public bool ShowLegend
		{
			get { return m_showLegend; }
			set { m_showLegend = value; }
		}

		private string		m_name;
		private List<Vec2>	m_data;
		private string		m_color;
		private TraceFillType	m_fillType;
		private string		m_fill;
		private float		m_fillOpacity;
		private bool		m_showLegend;
	}
}
