/*
 * Keeps a grid of colored pieces for a same-color removal puzzle and draws it into a bitmap. Each
 * cell holds 0 to 4 for a color, that color plus KOMA_NUM (5 to 9) once marked by a search, or
 * BLANK_NO (10) when empty, and each value also indexes bmpPtn. A turn runs cheakKoma to mark a
 * connected group, then either deleteKoma with the marked value or resetKoma to clear the marks,
 * then moveKoma to settle the pieces. drawBoard renders the result, and isGameOver reports when no
 * pair is left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using HeartPuzzle.Properties;

namespace HeartPuzzle
{
    class CBoard
    {
        public readonly int KOMA_NUM = 5; 
        public readonly int KOMA_WIDTH = 32; 
        public readonly int KOMA_HEIGHT = 32;
        public readonly int KOMA_PTN = 11;
        public readonly int BLANK_NO = 10;
        
        public int mBoardX; 
        public int mBoardY;
        /// <summary>
        /// Indexed as [x, y], with x in 0..mBoardX-1 and y in 0..mBoardY-1, matching every loop in
        /// this class.
        /// </summary>
        public int[,] mTable { get; set; }
        /// <summary>
        /// Copy of the starting layout, kept so initReplay can restore the same puzzle.
        /// </summary>
        public int[,] mTableBack { get; set; }
        public Bitmap[] bmpPtn;
        public Bitmap bmpBoard;
        /// <summary>
        /// Slots 0..4 count the remaining pieces of each color, and slot KOMA_NUM (5) holds the
        /// points earned so far.
        /// </summary>
        public int[] mScore { get; set; }

        /* --------------------------------------------------------------
         * コンストラクタ
         * -------------------------------------------------------------- */
        public CBoard()
        {
            loadPtn();
            init(5, 5);
        }

        /* --------------------------------------------------------------
         * 初期化
         * -------------------------------------------------------------- */
        public void init(int bx = 5, int by = 5)
        {
            mBoardX = bx;
            mBoardY = by;

            bmpBoard?.Dispose();
            // The bitmap is exactly one 32x32 tile per cell, so a 5x5 board gives 160x160 pixels.
            bmpBoard = new Bitmap(mBoardX * KOMA_WIDTH, mBoardY * KOMA_HEIGHT);
            // A new array also resets the points slot to zero.
            mScore = new int[KOMA_NUM + 1];
            for (int i = 0; i < KOMA_NUM; i++)
            {
                mScore[i] = 0;
            }
            mTable = new int[mBoardX, mBoardY];

            Random r = new Random();
            for (int i = 0; i < mBoardY; i++)
            {
                for (int j = 0; j < mBoardX; j++)
                {
                    // Next(KOMA_NUM) returns 0..4, so a fresh board never holds marked or blank
                    // cells.
                    int num = r.Next(KOMA_NUM);
                    mTable[j, i] = num;
                    mScore[num]++;
                }
            }
            // Cloned rather than shared, so the edits that play makes to mTable leave the saved
            // layout intact.
            mTableBack = (int[,])mTable.Clone();
        }

        /* --------------------------------------------------------------
         * 初期化 リプレイ
         * -------------------------------------------------------------- */
        public void initReplay()
        {
            bmpBoard.Dispose();
            bmpBoard = new Bitmap(mBoardX * KOMA_WIDTH, mBoardY * KOMA_HEIGHT);
            mScore = new int[KOMA_NUM + 1];
            for (int i = 0; i < KOMA_NUM; i++)
            {
                mScore[i] = 0;
            }
            // Keeps the current mBoardX and mBoardY, which match mTableBack because both were set
            // together by init.
            mTable = (int[,])mTableBack.Clone();
            for (int i = 0; i < mBoardY; i++)
            {
                for (int j = 0; j < mBoardX; j++)
                {
                    // Rebuilds the per-color counts from the restored table; the points slot stays
                    // at zero.
                    mScore[mTable[j, i]]++;
                }
            }
        }

        /* --------------------------------------------------------------
         * パターン読み込み
         * -------------------------------------------------------------- */
        public void loadPtn()
        {
            // The resource must be a horizontal strip at least KOMA_PTN * KOMA_WIDTH (352) pixels
            // wide.
            Bitmap image = new Bitmap(Resources.heart);
            bmpPtn = new Bitmap[KOMA_PTN];
            for (int i = 0; i < KOMA_PTN; i++)
            {
                // パターン毎に32x32のBitmap形式で取得しbmpPtnに格納
                Rectangle convPtn = new Rectangle(i * KOMA_WIDTH, 0, KOMA_WIDTH, KOMA_HEIGHT);
                // Clone copies the region into its own bitmap, which is why the source strip can
                // be disposed afterward.
                bmpPtn[i] = image.Clone(convPtn, PixelFormat.Format32bppArgb);
            }
            image.Dispose();
        }

        /* --------------------------------------------------------------
         * 盤面の描画
         * -------------------------------------------------------------- */
        public void drawBoard()
        {
            Graphics gra = Graphics.FromImage(bmpBoard);

            for (int i = 0; i < mBoardY; i++)
            {
                for (int j = 0; j < mBoardX; j++)
                {
                    // The cell value picks the tile directly, so marked cells are drawn with tiles
                    // 5 to 9 and blanks with tile 10.
                    gra.DrawImage(bmpPtn[mTable[j, i]], j * KOMA_WIDTH, i * KOMA_HEIGHT);
                }
            }
            gra.Dispose();
        }

        /* --------------------------------------------------------------
         * 指定座標がクリックされたときつながっている色探索
         * -------------------------------------------------------------- */
        public int cheakKoma(int pX, int pY, int pColor)
        {
            // Counts only the neighbors newly marked during the search, not the starting cell. For
            // example, three same-color cells in a row clicked at one end return 2, and a lone
            // cell returns 0 and stays unmarked.
            int ret = 0;
            // 上をしらべる
            if (pY > 0 && mTable[pX, pY - 1] == pColor)
            {
                // The start cell is marked only once a matching neighbor is found. Marked cells
                // stop equaling pColor, so no cell is visited twice and the recursion ends.
                mTable[pX, pY] = pColor + KOMA_NUM;
                mTable[pX, pY - 1] = pColor + KOMA_NUM;
                ret++;
                ret += cheakKoma(pX, pY - 1, pColor);
            }

            // 左をしらべる
            if (pX > 0 && mTable[pX - 1, pY] == pColor)
            {
                mTable[pX, pY] = pColor + KOMA_NUM;
                mTable[pX - 1, pY] = pColor + KOMA_NUM;
                ret++;
                ret += cheakKoma(pX - 1, pY, pColor);
            }

            // 下をしらべる
            if (pY < mBoardY - 1 && mTable[pX, pY + 1] == pColor)
            {
                mTable[pX, pY] = pColor + KOMA_NUM;
                mTable[pX, pY + 1] = pColor + KOMA_NUM;
                ret++;
                ret += cheakKoma(pX, pY + 1, pColor);
            }

            // 右をしらべる
            if (pX < mBoardX - 1 && mTable[pX + 1, pY] == pColor)
            {
                mTable[pX, pY] = pColor + KOMA_NUM;
                mTable[pX + 1, pY] = pColor + KOMA_NUM;
                ret++;
                ret += cheakKoma(pX + 1, pY, pColor);
            }
            return ret;
        }


        /* --------------------------------------------------------------
         * 検出マークのリセット(5を足したものから引く)
         * -------------------------------------------------------------- */
        public void resetKoma()
        {
            for (int i = 0; i < mBoardY; i++)
            {
                for (int j = 0; j < mBoardX; j++)
                {
                    // Only marked values 5..9 are restored; colors 0..4 and the blank value 10 are
                    // left as they are.
                    if (mTable[j, i] >= KOMA_NUM && mTable[j, i] < BLANK_NO)
                    {
                        mTable[j, i] = mTable[j, i] - KOMA_NUM;
                    }
                }
            }
        }

        /* --------------------------------------------------------------
         * 検出マークのついたブロックの削除
         * -------------------------------------------------------------- */
        public bool deleteKoma(int pColor)
        {
            int ret = 0;
            // 盤面を走査して、消す
            for (int y = 0; y < mBoardY; y++)
            {
                for (int x = 0; x < mBoardX; x++)
                {
                    // pColor is the marked value (color + KOMA_NUM), so only the group from the
                    // last cheakKoma is removed, and ret includes its starting cell.
                    if (mTable[x, y] == pColor)
                    {
                        mTable[x, y] = BLANK_NO;
                        ret++;
                    }
                }
            }

            // スコア処理
            mScore[pColor - KOMA_NUM] -= ret;
            // A group of n pieces scores (n-2)^2: 2 pieces give 0, 4 pieces give 4, and 7 pieces
            // give 25.
            mScore[KOMA_NUM] += (ret - 2) * (ret - 2);

            // 全消し
            if (mScore[0] + mScore[1] + mScore[2] + mScore[3] + mScore[4] == 0)
            {
                // True only when every color count has reached zero, meaning the board has been
                // cleared.
                return true;
            }

            return false;
        }

        /* --------------------------------------------------------------
         * スペースの部分にゲームピースを落下する
         * -------------------------------------------------------------- */
        public void moveKoma()
        {
            // Queueを使って整列
            for (int x = 0; x < mBoardX; x++)
            {
                // Non-blank cells are queued from the bottom row upward, then written back from
                // the bottom. Their order is kept and the blanks end up at the top (low y).
                Queue<int> que = new Queue<int>();
                for (int y = mBoardY - 1; y >= 0; y--)
                {
                    if (mTable[x, y] != BLANK_NO)
                    {
                        que.Enqueue(mTable[x, y]);
                    }
                }
                for (int y = mBoardY - 1; y >= 0; y--)
                {
                    if (que.Count != 0)
                    {
                        mTable[x, y] = que.Dequeue();
                    }
                    else
                    {
                        mTable[x, y] = BLANK_NO;
                    }
                }
            }

            // 列をずらす
            for (int x = mBoardX - 2; x >= 0; x--)
            {
                // Scanning from the second-to-last column leftward means a run of empty columns is
                // closed up one at a time. The last column never needs shifting.
                bool isColumnEmpty = true;
                for (int y = 0; y < mBoardY; y++)
                {
                    if (mTable[x, y] != BLANK_NO)
                    {
                        isColumnEmpty = false;
                    }
                }
                if (isColumnEmpty)
                {
                    for (int y = 0; y < mBoardY; y++)
                    {
                        for (int x2 = x; x2 < mBoardX - 1; x2++)
                        {
                            // Every column to the right moves one step left, and the freed
                            // rightmost column is filled with blanks.
                            mTable[x2, y] = mTable[x2 + 1, y];
                        }
                        mTable[mBoardX - 1, y] = BLANK_NO;
                    }
                }
            }
        }

        /* --------------------------------------------------------------
         * ゲームオーバー判定
         * -------------------------------------------------------------- */
        public bool isGameOver()
        {
            for (int y = 0; y < mBoardY; y++)
            {
                for (int x = 0; x < mBoardX; x++)
                {
                    int current = mTable[x, y];
                    if (current != BLANK_NO)
                    {
                        // Any orthogonal neighbor with the same value means a group of at least
                        // two is still removable, so the game continues.
                        if (y > 0 && mTable[x, y - 1] == current) return false;
                        if (x > 0 && mTable[x - 1, y] == current) return false;
                        if (y < mBoardY - 1 && mTable[x, y + 1] == current) return false;
                        if (x < mBoardX - 1 && mTable[x + 1, y] == current) return false;
                    }
                }
            }
            // Reached only when no non-blank cell has a matching neighbor, which includes an
            // entirely blank board.
            return true;
        }
    }
}
