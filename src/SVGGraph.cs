/*
 * Renders line graphs, such as frames per second over time, into an SVG file built from an
 * embedded template. Callers set a title, two axes and a list of traces, then call SaveToSVG. It
 * scales all trace data into a fixed plot area and lets each axis choose its tick steps. It then
 * writes tick labels, pins, grid lines, trace paths, optional fills and legend rows into template
 * elements found by id. Every number is written with a dot as the decimal separator, whatever the
 * current culture.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Benchmark
{
    public class SVGGraph
    {
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
            }
        }
        public SVGGraphAxis XAxis
        {
            get
            {
                return m_xAxis;
            }
            set
            {
                m_xAxis = value;
            }
        }
        public SVGGraphAxis YAxis
        {
            get
            {
                return m_yAxis;
            }
            set
            {
                m_yAxis = value;
            }
        }
        public List<SVGGraphTrace> Traces
        {
            get
            {
                return m_traces;
            }
            set
            {
                m_traces = value;
            }
        }
        /// <summary>
        /// Lower bound for the top of the Y range before the margin is applied, so graphs that
        /// share it get the same Y scale even when their data peaks lower.
        /// </summary>
        public float DesiredMaxY
        {
            get
            {
                return m_desiredMaxY;
            }
            set
            {
                m_desiredMaxY = value;
            }
        }
        
        public SVGGraph()
        {
            m_title = String.Empty;
            m_xAxis = new SVGGraphAxis();
            m_yAxis = new SVGGraphAxis();
            m_traces = new List<SVGGraphTrace>();
            m_desiredMaxY = 0.0f;
        }

        /// <summary>
        /// Plot area in SVG units. The origin is the bottom-left corner at (400, 2720), and the
        /// area spans 3700 to the right and 2260 up, so its top edge is at y 460 and its right edge
        /// at x 4100.
        /// </summary>
        private static readonly Vec2 ms_traceGraphSpaceOrigin = new Vec2 (400.0f, 2720.0f);
        private static readonly Vec2 ms_traceGraphSpaceSize = new Vec2 (3700.0f, 2260.0f);
        /// <summary>
        /// Multiplies the data maxima before scaling, which leaves 20% headroom above the highest Y
        /// value and none on X.
        /// </summary>
        private static readonly Vec2 ms_axisMarginMultiplier = new Vec2(1.0f, 1.2f);
        /// <summary>
        /// Minimum tick spacing. Dividing the plot size by these caps the tick count: 3700/250
        /// gives 14 on X and 2260/100 gives 22 on Y. The Y value also serves as the legend row
        /// height.
        /// </summary>
        private const float ms_graphXAxisIncrementMinSize = 250.0f;
        private const float ms_graphYAxisIncrementMinSize = 100.0f;
        private const int ms_graphXAxisTextOffset = 133;
		private const int ms_graphYAxisTextOffset = -65;
        private const float ms_graphPinSize = 50.0f;
		
		public const string ms_framerateSVGXFrameLabel = "Frame";
        public const string ms_framerateSVGXTimeLabel = "Time (s)";
        public const string ms_framerateSVGYLabel = "Frames per Second";

        /// <summary>
        /// Cycles through 16 named colors and wraps to the first after the sixteenth call. The
        /// index belongs to each instance, so every new graph starts at red.
        /// </summary>
        public string GenerateUniqueColor()
        {
            string[] colorList = {"red", "green", "blue", "orange", "purple", "darkcyan", "deeppink", "gold", "maroon", "magenta", "cadetblue", "yellowgreen", "plum", "olive", "grey", "springgreen"};
            int colorIndex = m_nextColorIndex++;
            m_nextColorIndex %= colorList.GetLength(0);
            return colorList[colorIndex];
        }

        /// <summary>
        /// Returns false only when the template cannot be loaded or the file cannot be saved. The
        /// template must contain every element id looked up below.
        /// </summary>
        public bool SaveToSVG(string fileName)
        {
            XmlDocument doc = new XmlDocument();

            Assembly assembly = Assembly.GetExecutingAssembly();

            try
            {
                doc.Load(assembly.GetManifestResourceStream("Benchmark.template.svg"));
            }
            catch (System.Exception)
            {
                return false;
            }

            // New elements are created in the root's namespace so they are treated as SVG
            // elements.
            String ns = doc.DocumentElement.GetAttribute("xmlns");

            System.Xml.XmlNode titleTextNode = doc.SelectSingleNode("//*[@id=\"titleTextNode\"]");
            titleTextNode.InnerText = m_title;

            System.Xml.XmlNode xAxisLabelTextNode = doc.SelectSingleNode("//*[@id=\"xAxisLabelTextNode\"]");
            xAxisLabelTextNode.InnerText = m_xAxis.Label;

            System.Xml.XmlNode yAxisLabelTextNode = doc.SelectSingleNode("//*[@id=\"yAxisLabelTextNode\"]");
            yAxisLabelTextNode.InnerText = m_yAxis.Label;

            System.Xml.XmlElement traceGroupNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"traceGroupNode\"]");
            System.Xml.XmlElement traceFillGroupNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"traceFillGroupNode\"]");

            System.Xml.XmlElement xAxisNumbersGroupNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"xAxisNumbersGroupNode\"]");
            System.Xml.XmlElement xAxisPinsPathNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"xAxisPinsPathNode\"]");
            System.Xml.XmlElement xGridLinesPathNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"xGridLinesPathNode\"]");

            System.Xml.XmlElement yAxisNumbersGroupNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"yAxisNumbersGroupNode\"]");
            System.Xml.XmlElement yAxisPinsPathNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"yAxisPinsPathNode\"]");
            System.Xml.XmlElement yGridLinesPathNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"yGridLinesPathNode\"]");

            System.Xml.XmlElement legendGroupNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"legendGroupNode\"]");

            // Maxima are taken over every point of every trace, starting from zero.
            Vec2 maxC = new Vec2 (0.0f, 0.0f);

            foreach (SVGGraphTrace trace in m_traces)
            {
                foreach (Vec2 C in trace.Data)
                    maxC = Vec2.Max (maxC, C);
            }

            maxC.Y = Math.Max(maxC.Y, m_desiredMaxY);

            maxC *= ms_axisMarginMultiplier; // Add print margin to Axis

            // Scale from data units to SVG units. Example: a peak of 50 fps becomes 60 after the
            // margin, so multU.Y is 2260/60, about 37.7. A point at 30 fps then lands about 1130
            // units above the origin, at y 1590.
            Vec2 multU = ms_traceGraphSpaceSize / maxC;


            // Negated because SVG y grows downward, so larger values must move up from the origin
            // at y 2720.
            multU.Y = -multU.Y;


            // The loops below read IncrementValue and IncrementCount after
            // AutoComputeIncrementValues runs on the padded length and the tick cap.
            m_xAxis.Length = maxC.X;
            m_xAxis.MaxIncrementCount = (int)(ms_traceGraphSpaceSize.X / ms_graphXAxisIncrementMinSize);
            m_xAxis.AutoComputeIncrementValues();
            
            m_yAxis.Length = maxC.Y;
            m_yAxis.MaxIncrementCount = (int)(ms_traceGraphSpaceSize.Y / ms_graphYAxisIncrementMinSize);
            m_yAxis.AutoComputeIncrementValues();

            float xPinPos = ms_traceGraphSpaceOrigin.X;
            float xStep = this.XAxis.IncrementValue * multU.X;

            String xPinsPathD = String.Empty;
            String xGridLinesPathD = String.Empty;

            // Runs IncrementCount + 1 times, so the zero tick and the last tick both get a label
            // 133 units below the axis, a 50-unit pin and a grid line up to y 460.
            for (int n = 0; n <= m_xAxis.IncrementCount; n++)
            {
                System.Xml.XmlElement numberElement = doc.CreateElement("text", ns);
                // ToString follows the current culture, which may use a comma as the decimal
                // separator. SVG needs a dot, so every number written goes through this Replace.
                numberElement.SetAttribute("x", xPinPos.ToString().Replace(',', '.'));
                numberElement.SetAttribute("y", (ms_traceGraphSpaceOrigin.Y + ms_graphXAxisTextOffset).ToString().Replace(',', '.'));
                numberElement.InnerText = (m_xAxis.IncrementValue * n).ToString().Replace(',', '.');
                xAxisNumbersGroupNode.AppendChild(numberElement);

                xPinsPathD += " M " + xPinPos.ToString ().Replace(',', '.') + " " + ms_traceGraphSpaceOrigin.Y.ToString().Replace(',', '.');
                xPinsPathD += " L " + xPinPos.ToString ().Replace(',', '.') + " " + (ms_traceGraphSpaceOrigin.Y + ms_graphPinSize).ToString().Replace(',', '.');

                xGridLinesPathD += " M " + xPinPos.ToString ().Replace(',', '.') + " " + ms_traceGraphSpaceOrigin.Y.ToString().Replace(',', '.');
                xGridLinesPathD += " L " + xPinPos.ToString ().Replace(',', '.') + " " + (ms_traceGraphSpaceOrigin.Y - ms_traceGraphSpaceSize.Y).ToString().Replace(',', '.');

                xPinPos += xStep;
            }

            xAxisPinsPathNode.SetAttribute("d", xPinsPathD);
            xGridLinesPathNode.SetAttribute("d", xGridLinesPathD);

            float yPinPos = ms_traceGraphSpaceOrigin.Y;
            float yStep = this.YAxis.IncrementValue * multU.Y;

            String yPinsPathD = String.Empty;
            String yGridLinesPathD = String.Empty;

            // Mirrors the X loop, but yStep is negative, so each tick moves up. Labels sit 65
            // units left of the axis and 20 units lower, pins stick out 50 units to the left, and
            // grid lines cross to x 4100.
            for (int n = 0; n <= m_yAxis.IncrementCount; n++)
            {
                System.Xml.XmlElement numberElement = doc.CreateElement("text", ns);
                numberElement.SetAttribute("x", (ms_traceGraphSpaceOrigin.X + ms_graphYAxisTextOffset).ToString().Replace(',', '.'));
                numberElement.SetAttribute("y", (yPinPos + 20.0f).ToString().Replace(',', '.'));
                numberElement.InnerText = (m_yAxis.IncrementValue * n).ToString().Replace(',', '.');
                yAxisNumbersGroupNode.AppendChild(numberElement);

                yPinsPathD += " M " + ms_traceGraphSpaceOrigin.X.ToString ().Replace(',', '.') + " " + yPinPos.ToString().Replace(',', '.');
                yPinsPathD += " L " + (ms_traceGraphSpaceOrigin.X - ms_graphPinSize).ToString ().Replace(',', '.') + " " + yPinPos.ToString().Replace(',', '.');

                yGridLinesPathD += " M " + ms_traceGraphSpaceOrigin.X.ToString ().Replace(',', '.') + " " + yPinPos.ToString().Replace(',', '.');
                yGridLinesPathD += " L " + (ms_traceGraphSpaceOrigin.X + ms_traceGraphSpaceSize.X).ToString ().Replace(',', '.') + " " + yPinPos.ToString().Replace(',', '.');

                yPinPos += yStep;
            }

            yAxisPinsPathNode.SetAttribute("d", yPinsPathD);
            yGridLinesPathNode.SetAttribute("d", yGridLinesPathD);

            // Legend rows start below the plot at y 3100, and each shown legend moves the next row
            // down by 100 units.
            float legendPathPosY = 3100.0f;
            float legendTotalExtraHeight = 0.0f;

            foreach (SVGGraphTrace trace in m_traces)
            {
                List<Vec2> finalCoordinates = new List<Vec2>();

                foreach (Vec2 C in trace.Data)
                {
                    finalCoordinates.Add(ms_traceGraphSpaceOrigin + C * multU);
                }

                // Each trace needs at least one point. The path moves to the first point, then
                // draws one implicit line-to segment per further point.
                String d = "M " + finalCoordinates[0].X.ToString().Replace(',', '.') + " " + finalCoordinates[0].Y.ToString().Replace(',', '.') + " L ";

                for (int n = 1; n < finalCoordinates.Count; n++)
                {
                    d = d + finalCoordinates[n].X.ToString().Replace(',', '.') + " " + finalCoordinates[n].Y.ToString().Replace(',', '.') + " ";
                }

                System.Xml.XmlElement traceNode = doc.CreateElement("path", ns);
                traceNode.SetAttribute("d", d);
                traceNode.SetAttribute("stroke", trace.Color);

                traceGroupNode.AppendChild(traceNode);

                // The fill reuses the line's path and adds a drop to the baseline under the last
                // point, a run back under the first point and a close. This gives the area between
                // the curve and the X axis.
                if (trace.FillType == SVGGraphTrace.TraceFillType.UNDER)
                {
                    d = d + finalCoordinates[finalCoordinates.Count - 1].X.ToString().Replace(',', '.') + " " + ms_traceGraphSpaceOrigin.Y.ToString().Replace(',', '.') + " ";
                    d = d + finalCoordinates[0].X.ToString().Replace(',', '.') + " " + ms_traceGraphSpaceOrigin.Y.ToString().Replace(',', '.') + " ";
                    d = d + " z ";

                    System.Xml.XmlElement traceFillNode = doc.CreateElement("path", ns);

                    traceFillNode.SetAttribute("d", d);
                    traceFillGroupNode.AppendChild (traceFillNode);
                    traceFillNode.SetAttribute("fill", trace.Fill);
                }

                if (trace.ShowLegend == true)
                {
                    System.Xml.XmlElement legendPath = doc.CreateElement("path", ns);
						
					// Each legend row draws a 100-unit sample line in the trace color from x 400
					// to 500, with the trace name at x 550, 30 units lower.
					String desc = "M 400 " + (legendPathPosY + legendTotalExtraHeight).ToString().Replace(',', '.') + " L 500 " + (legendPathPosY + legendTotalExtraHeight).ToString().Replace(',', '.');
					
                    legendPath.SetAttribute("d", desc);
                    legendPath.SetAttribute("stroke", trace.Color);

                    legendGroupNode.AppendChild(legendPath);

                    System.Xml.XmlElement legendText = doc.CreateElement("text", ns);
                    legendText.SetAttribute("x", "550");
                    legendText.SetAttribute("y", (legendPathPosY + legendTotalExtraHeight + 30).ToString().Replace(',', '.'));
                    legendText.InnerText = trace.Name;
                    legendGroupNode.AppendChild(legendText);

                    legendTotalExtraHeight += ms_graphYAxisIncrementMinSize;
                }
            }

            // The template's height already fits one legend row, so the canvas grows only from the
            // second row on. Example: three legends give 300, minus one row is 200, so the viewBox
            // height becomes 3440 and the white rectangle grows by 200.
            if (legendTotalExtraHeight > ms_graphYAxisIncrementMinSize)
            {
                // Remove the first one because the first row is counted at 0
                legendTotalExtraHeight -= ms_graphYAxisIncrementMinSize;

                // Update svg root viewport height
                System.Xml.XmlElement svgRoot = doc.DocumentElement;
                System.Xml.XmlElement whiteRectNode = (System.Xml.XmlElement)doc.SelectSingleNode("//*[@id=\"graphWhiteRectangleNode\"]");

                svgRoot.SetAttribute("viewBox", "0 0 4320 " + (3240.0f + legendTotalExtraHeight).ToString().Replace(',', '.'));
				
				// Set decimal seperator to .
				System.Globalization.NumberFormatInfo numFormat = new System.Globalization.NumberFormatInfo();
				numFormat.NumberDecimalSeparator = ".";
				
				// The template stores the height with a dot decimal, so it is parsed with a dot
				// separator regardless of culture.
				float newHeight = (float.Parse(whiteRectNode.GetAttribute("height"), numFormat)) + legendTotalExtraHeight;

                whiteRectNode.SetAttribute("height", (newHeight).ToString().Replace(',', '.'));
            }

            try
            { 
                doc.Save(fileName);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        private string m_title;

        private int m_nextColorIndex;

        private SVGGraphAxis m_xAxis;

        private SVGGraphAxis m_yAxis;
        
        private List<SVGGraphTrace> m_traces;

        private float m_desiredMaxY;
    }
}
