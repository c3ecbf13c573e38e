namespace _3match.scripts.tutorial {
    /// <summary>
    /// A board cell by row and column.
    /// </summary>
    public class CellRC {
        public int row;
        public int column;
    }
}
