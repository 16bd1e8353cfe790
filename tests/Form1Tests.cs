/*
 * Drives Form1 through simulated clicks on fixed layouts and checks the grid, the drawn bitmap and
 * the score label after each step.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HeartPuzzle
{
    public class Form1Tests
    {
        // 0 の3個の組 (0,1)(0,2)(1,1) と 1 の3個の組 (3,4)(4,3)(4,4)、右上は空き
        static readonly int[,] LAYOUT = {
            { 1, 0, 0, 2, 3 }, { 2, 0, 3, 1, 2 }, { 3, 1, 2, 4, 0 }, { 2, 3, 4, 0, 1 }, { 10, 10, 0, 1, 1 } };

        /* --------------------------------------------------------------
         * 配置を設定したウィンドウ
         * -------------------------------------------------------------- */
        static Form1 formOf(int[,] pTable)
        {
            // The constructor deals a random board, which formOf then overwrites with the layout.
            Form1 form = new Form1();
            CBoardTests.boardOf(pTable, form.mBoard);
            return form;
        }

        /* --------------------------------------------------------------
         * マス (x, y) のクリック
         * -------------------------------------------------------------- */
        static void click(Form1 pForm, int pX, int pY)
        {
            // The offsets 5 and 20 fall inside the 32-pixel cell, so the division in the handler
            // gives back (pX, pY).
            pForm.pictureBox1_MouseClick(pForm.pictureBox1, new MouseEventArgs(MouseButtons.Left, 1, pX * 32 + 5, pY * 32 + 20, 0));
        }

        [Fact]
        public void startShowsTheDealAndScoreZero()
        {
            Form1 form = new Form1();
            // Shown so that the AutoSize layout takes effect; 160 by 160 is five 32-pixel tiles
            // each way.
            form.Show();
            Assert.Same(form.mBoard.bmpBoard, form.pictureBox1.Image);
            Assert.Equal(new Size(160, 160), form.pictureBox1.Size);
            // Pixel (80, 112) is the centre of cell (2, 3).
            Assert.Equal(form.mBoard.bmpPtn[form.mBoard.mTable[2, 3]].GetPixel(16, 16), form.mBoard.bmpBoard.GetPixel(80, 112));
            Assert.Equal("Score: 0", form.labelScore.Text);
            form.Close();
        }

        [Fact]
        public void selectMarksTheGroupAndClearsOnALoneOrBlankTile()
        {
            Form1 form = formOf(LAYOUT);
            click(form, 0, 1);
            int[,] marked = (int[,])LAYOUT.Clone();
            // The three tiles of the 0 group all take the marked code 5.
            marked[0, 1] = marked[0, 2] = marked[1, 1] = 5;
            Assert.Equal(marked, form.mBoard.mTable);
            Assert.Equal(form.mBoard.bmpPtn[5].GetPixel(16, 16), ((Bitmap)form.pictureBox1.Image).GetPixel(16, 48));

            // Cell (3, 3) has no neighbour of its own colour, so clicking it only clears the
            // marks.
            click(form, 3, 3);
            Assert.Equal(LAYOUT, form.mBoard.mTable);

            click(form, 0, 2);
            // Cell (4, 0) is blank: the selection is cleared and nothing new is marked.
            click(form, 4, 0);
            Assert.Equal(LAYOUT, form.mBoard.mTable);
        }

        [Fact]
        public void removeDropsTheGroupAndScoresIt()
        {
            Form1 form = formOf(LAYOUT);
            click(form, 0, 1);
            // Clicking a different member of the marked group removes the whole group.
            click(form, 1, 1);
            Assert.Equal(new int[,] {
                { 10, 10, 1, 2, 3 }, { 10, 2, 3, 1, 2 }, { 3, 1, 2, 4, 0 }, { 2, 3, 4, 0, 1 }, { 10, 10, 0, 1, 1 } }, form.mBoard.mTable);
            Assert.Equal(form.mBoard.bmpPtn[10].GetPixel(16, 16), ((Bitmap)form.pictureBox1.Image).GetPixel(16, 16));
            Assert.Equal("Score: 1", form.labelScore.Text);
        }

        [Fact]
        public void endSaysAllClearOrGameOverWithTheScore()
        {
            Form1 form = formOf(new int[5, 5]);
            click(form, 2, 2);
            click(form, 2, 2);
            // Removing all 25 tiles scores 529, just as 3 tiles score 1; both fit (n − 2)².
            Assert.Equal("All clear!  Score: 529", form.labelScore.Text);

            int[,] lastPairGone = (int[,])LAYOUT.Clone();
            // This breaks the group of 1s, so once the 0 group is removed no pair is left.
            lastPairGone[4, 4] = 2;
            form = formOf(lastPairGone);
            click(form, 0, 1);
            click(form, 0, 1);
            Assert.Equal("Game over  Score: 1", form.labelScore.Text);
        }

        [Fact]
        public void newGameDealsAnotherBoardWithScoreZero()
        {
            Form1 form = formOf(LAYOUT);
            form.Show();
            click(form, 0, 1);
            click(form, 0, 1);
            // PerformClick only raises Click on a control that can be selected, which is why the
            // form is shown first.
            form.buttonNew.PerformClick();
            Assert.NotEqual(LAYOUT, form.mBoard.mTableBack);
            Assert.Equal(form.mBoard.mTableBack, form.mBoard.mTable);
            Assert.Same(form.mBoard.bmpBoard, form.pictureBox1.Image);
            Assert.Equal("Score: 0", form.labelScore.Text);
            form.Close();
        }

        [Fact]
        public void replayRestoresTheSameDealWithScoreZero()
        {
            Form1 form = formOf(new int[5, 5]);
            form.Show();
            click(form, 0, 0);
            click(form, 0, 0);
            // A score of 529 and not 1058 after the second clear shows that the score was reset as
            // well.
            form.buttonReplay.PerformClick();
            Assert.Equal(new int[5, 5], form.mBoard.mTable);
            Assert.Same(form.mBoard.bmpBoard, form.pictureBox1.Image);
            Assert.Equal("Score: 0", form.labelScore.Text);

            // 色ごとの数も得点も戻っているので、同じ全消しがもう一度できる
            click(form, 0, 0);
            click(form, 0, 0);
            Assert.Equal("All clear!  Score: 529", form.labelScore.Text);
            form.Close();
        }
    }
}
