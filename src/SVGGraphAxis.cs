namespace Benchmark
{
	/// <summary>
	/// Represents an axis on the SVG graph. It contains the location,the label and increments to print (and their count)
	/// Not that this class integrate an automatic algorithm to compute the best increment possible for the maximum length,
	/// and to limit the count of increments to a user defined value. It is useful when printing measures in different
	/// units, so as to keep a readable graph.
	/// </summary>
	public class SVGGraphAxis
	{
		public SVGGraphAxis ()
		{
			m_label = string.Empty;
			m_length = 0.0f;
			m_incrementCount = 0;
			m_incrementValue = 0.0f;
			m_maxIncrementCount = 0;
		}

		public string Label
		{
			get { return m_label; }
			set { m_label = value; }
		}
		public float Length
		{
			get { return m_length; }
			set { m_length = value; }
		}
		public int IncrementCount
		{
			get { return m_incrementCount; }
			set { m_incrementCount = value; }
		}
		public float IncrementValue
		{
			get { return m_incrementValue; }
			set { m_incrementValue = value; }
		}
		public int MaxIncrementCount
		{
			get { return m_maxIncrementCount; }
			set { m_maxIncrementCount = value; }
		}

		/// <summary>
		/// Tries steps 1, 2, 5, 10, 20, 50, ... until length divided by step fits within
		/// MaxIncrementCount, e.g. length 730 with max 10 stops at step 100 with 7 increments.
		/// </summary>
		public void AutoComputeIncrementValues ()
		{
			float[] incrementsArray = { 1.0f, 2.0f, 5.0f };
			m_incrementCount = int.MaxValue;
			float multFactor = 1.0f;
			int incrementIndex = 0;
			// Needs MaxIncrementCount of at least 1 when length is positive; with 0 the loop keeps
			// growing the step until the count reaches 0.
			while (m_incrementCount > m_maxIncrementCount)
			{
				m_incrementValue = incrementsArray[incrementIndex] * multFactor;
				m_incrementCount = (int)(m_length / m_incrementValue);
				incrementIndex++;
				if (incrementIndex % 3 == 0)
				{
					multFactor *= 10.0f;
					incrementIndex = 0;
				}
			}
		}


		private string	m_label;
		private float	m_length;
		private int		m_incrementCount;
		private float	m_incrementValue;
		private int		m_maxIncrementCount;
	}
}
