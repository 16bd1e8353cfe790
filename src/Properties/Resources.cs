/*
 * Loads the tile pattern strip from the assembly's embedded resources.
 */
using System.Drawing;

namespace HeartPuzzle.Properties
{
    /* --------------------------------------------------------------
     * 埋め込みリソース (Resources\heart.png)
     * -------------------------------------------------------------- */
    internal class Resources
    {
        /* --------------------------------------------------------------
         * 駒のパターン画像 (32x32 x 11枚を横に並べたもの)
         * -------------------------------------------------------------- */
        internal static Bitmap heart
        {
            // Each access opens the stream and builds a new Bitmap, so every caller owns its copy;
            // if the resource name is not found, the Bitmap constructor throws.
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("HeartPuzzle.Resources.heart.png")); }
        }
    }
}
