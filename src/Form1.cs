/*
 * Runs the puzzle window. A CBoard holds the grid, the colour counts and the score, and Form1
 * turns mouse clicks and button presses into calls on it. Every handler follows the same path:
 * change the board, let it render into its bitmap, give that bitmap to pictureBox1, then rebuild
 * the score label. A first click on an unmarked tile marks its group, and a click on any marked
 * tile removes that group, compacts the grid and checks whether the game has ended.
 */
using System;
using System.Windows.Forms;

namespace HeartPuzzle
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The one board for the window's lifetime; the buttons reset it in place rather than
        /// replacing it.
        /// </summary>
        internal CBoard mBoard;

        /* --------------------------------------------------------------
         * コンストラクタ
         * -------------------------------------------------------------- */
        public Form1()
        {
            InitializeComponent();
            mBoard = new CBoard();
            drawBoard();
            showScore("");
        }

        /* --------------------------------------------------------------
         * 盤面の表示
         * -------------------------------------------------------------- */
        private void drawBoard()
        {
            mBoard.drawBoard();
            pictureBox1.Image = mBoard.bmpBoard;
            // Forces a repaint, so the control shows the board bitmap that was just redrawn.
            pictureBox1.Invalidate();
        }

        /* --------------------------------------------------------------
         * スコアとメッセージの表示
         * -------------------------------------------------------------- */
        private void showScore(string pMessage)
        {
            // The slot after the per-colour counts holds the score, so index KOMA_NUM reads the
            // score and not a colour.
            labelScore.Text = pMessage + "Score: " + mBoard.mScore[mBoard.KOMA_NUM];
        }

        /* --------------------------------------------------------------
         * 盤面クリック: 色の駒なら選択、選択済みの駒なら削除
         * -------------------------------------------------------------- */
        internal void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Integer division maps a pixel to a cell; with 32-pixel tiles, a click at (37, 52)
            // lands on cell (1, 1).
            int x = e.X / mBoard.KOMA_WIDTH;
            int y = e.Y / mBoard.KOMA_HEIGHT;
            int koma = mBoard.mTable[x, y];

            // Codes from KOMA_NUM up to BLANK_NO are marked tiles, so this branch runs only on the
            // second click of a select-then-remove pair.
            if (koma >= mBoard.KOMA_NUM && koma < mBoard.BLANK_NO)
            {
                bool isAllClear = mBoard.deleteKoma(koma);
                // Compaction must follow deletion and come before isGameOver, because tiles that
                // fall or shift create the new neighbour pairs that the end check looks at.
                mBoard.moveKoma();
                drawBoard();
                string message = "";
                // All clear takes priority, so an emptied board never reports game over.
                if (isAllClear)
                {
                    message = "All clear!  ";
                }
                else if (mBoard.isGameOver())
                {
                    message = "Game over  ";
                }
                showScore(message);
                return;
            }

            // Any earlier selection is cleared first, so a lone tile or a blank ends with nothing
            // marked.
            mBoard.resetKoma();
            if (koma != mBoard.BLANK_NO)
            {
                mBoard.cheakKoma(x, y, koma);
            }
            drawBoard();
        }

        /* --------------------------------------------------------------
         * 新しいゲーム
         * -------------------------------------------------------------- */
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Deals a new board; the label is rebuilt because init also resets the score.
            mBoard.init();
            drawBoard();
            showScore("");
        }

        /* --------------------------------------------------------------
         * 同じ配置でやり直し
         * -------------------------------------------------------------- */
        private void buttonReplay_Click(object sender, EventArgs e)
        {
            // Restores the deal stored when the board was set up, instead of dealing a new one.
            mBoard.initReplay();
            drawBoard();
            showScore("");
        }
    }
}
