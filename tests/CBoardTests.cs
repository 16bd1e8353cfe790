/*
 * Checks CBoard against fixed layouts: dealing and drawing, falling, closing empty columns and the
 * end-of-game test. A helper, boardOf, also used by the form tests, loads a given layout into a
 * board and rebuilds its counts and score to match.
 */
using System.Linq;
using Xunit;

namespace HeartPuzzle
{
    public class CBoardTests
    {
        /* --------------------------------------------------------------
         * 配置を設定した盤面 (配列の1行が1列 x、上から下)
         * -------------------------------------------------------------- */
        internal static CBoard boardOf(int[,] pTable, CBoard pBoard = null)
        {
            // Passing the form's own board fills it in place, so the form keeps the same
            // reference.
            CBoard board = pBoard ?? new CBoard();
            board.init(pTable.GetLength(0), pTable.GetLength(1));
            // The working grid is a copy, so moves and deletions leave the passed array untouched
            // as the stored deal.
            board.mTable = (int[,])pTable.Clone();
            board.mTableBack = pTable;
            // Colour counts go in the first KOMA_NUM slots and the score slot starts at zero.
            board.mScore = new int[board.KOMA_NUM + 1];
            foreach (int koma in pTable)
            {
                if (koma != board.BLANK_NO) board.mScore[koma]++;
            }
            return board;
        }

        [Fact]
        public void newBoardDealsColoursCountsThemAndDrawsEachCellFromTheStrip()
        {
            CBoard board = new CBoard();
            board.drawBoard();

            int[] counts = new int[board.KOMA_NUM];
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 5; y++)
                {
                    int koma = board.mTable[x, y];
                    Assert.InRange(koma, 0, board.KOMA_NUM - 1);
                    counts[koma]++;
                    // The centre pixel of each cell, for example (48, 80) for cell (1, 2), must
                    // match the centre of that colour's pattern.
                    Assert.Equal(board.bmpPtn[koma].GetPixel(16, 16), board.bmpBoard.GetPixel(x * 32 + 16, y * 32 + 16));
                }
            }
            Assert.Equal(counts, board.mScore.Take(board.KOMA_NUM));
            Assert.Equal(0, board.mScore[board.KOMA_NUM]);
        }

        [Fact]
        public void fallKeepsTheOrderWithBlanksOnTop()
        {
            CBoard board = boardOf(new int[,] { { 1, 10, 2, 10, 3 }, { 4, 4, 4, 4, 4 } });
            board.moveKoma();
            // Blanks rise to the top and the tiles keep their order: 1, blank, 2, blank, 3 becomes
            // blank, blank, 1, 2, 3.
            Assert.Equal(new int[,] { { 10, 10, 1, 2, 3 }, { 4, 4, 4, 4, 4 } }, board.mTable);
        }

        [Fact]
        public void emptiedColumnsCloseToTheLeft()
        {
            CBoard board = boardOf(new int[,] { { 10, 10 }, { 1, 2 }, { 10, 10 }, { 10, 10 }, { 3, 4 } });
            board.moveKoma();
            // Columns 0, 2 and 3 are empty, so the remaining columns move left in order and blank
            // columns fill in on the right.
            Assert.Equal(new int[,] { { 1, 2 }, { 3, 4 }, { 10, 10 }, { 10, 10 }, { 10, 10 } }, board.mTable);
        }

        [Fact]
        public void gameIsOverOnlyWithoutAPair()
        {
            // The two 1s are not adjacent, so no move is left; in the second layout the 2s in
            // columns 1 and 2 touch.
            Assert.True(boardOf(new int[,] { { 10, 1 }, { 10, 2 }, { 10, 1 } }).isGameOver());
            Assert.False(boardOf(new int[,] { { 10, 1 }, { 10, 2 }, { 10, 2 } }).isGameOver());
        }
    }
}
