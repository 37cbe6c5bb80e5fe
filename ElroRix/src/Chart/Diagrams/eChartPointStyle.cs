/*
 * Enumerates three point marker shapes: rectangle, cross and circle.
 */
namespace ElroRix.Chart.Diagrams
{
    public enum eChartPointStyle
    {
        eRectangle,
        eCross,
        eCircle
    }
}
