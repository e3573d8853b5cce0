/*
 * Holds the data and display attributes of one plotted curve: a ZedGraph RollingPointPairList of
 * fixed capacity plus a label, color and unit. Callers add points with AddPointPair and hand
 * CurveData to the graph.
 */
namespace SelveTec
{
    using ZedGraph;
    using System.Windows.Forms;
    using System.Drawing;
    using Peak.Can.Basic;

    public class SingleCurveManager
    {
        private RollingPointPairList ppl = null;
        private string label = null;
        private Color lineColor = Color.Black;
        private string m_strUnit = null;
        private int m_hashCode = 0;

        public SingleCurveManager(string lbl, Color clr, int ilistSize, GraphType type, string strUnit, int hashCode)
        {
            // ilistSize sets the capacity. Once the list is full, RollingPointPairList drops the
            // oldest point for each new one.
            ppl = new RollingPointPairList(ilistSize);
            ppl.Clear();
            label = lbl;
            lineColor = clr;
            m_strUnit = strUnit;
            m_hashCode = hashCode;
        }

        public Color LineColor
        {
            get{
                return lineColor;
            }
            }
        /// <summary>
        /// Always returns true; the call never reports whether a point was dropped.
        /// </summary>
        public bool AddPointPair(double x, double y)
        {
            ppl.Add(x, y);
            return true;
        }

        public void ClearData()
        {
            ppl.Clear();
        }

        public RollingPointPairList CurveData
        {
            get{
                return ppl;
            }
            // The old list is cleared before it is replaced, so any graph still holding the old
            // list sees it empty. Assigning null makes later AddPointPair and ClearData calls
            // throw.
            set{
                ppl.Clear();
                 ppl = value;
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
        }

        public string Unit
        {
            get
            {
                return m_strUnit;
            }
        }
    }
}//namespace
