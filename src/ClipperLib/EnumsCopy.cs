namespace ClipperLib
{
    internal enum EdgeSide { esLeft, esRight };

    public enum JoinType { jtSquare, jtRound, jtMiter };
    /// <summary>
    /// Closed types treat paths as polygons; open types choose how line ends are capped.
    /// </summary>
    public enum EndType { etClosedPolygon, etClosedLine,
        etOpenButt, etOpenSquare, etOpenRound };
}
