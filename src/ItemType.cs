/*
 * Integer keys for editable items: the canvas size uses 1 and 2, panel fields use 11 to 14, and
 * two arrays list which panel keys carry text and which carry an image.
 */
namespace CssSpriteManager
{
    class ItemType
    {
        // Canvasの項目
        internal const int CANVAS_WIDTH = 1;
        internal const int CANVAS_HEIGHT = 2;

        // Panel(パーツ)の項目
        internal const int PANEL_LEFT = 11;
        internal const int PANEL_TOP = 12;
        internal const int PANEL_IMAGENAME = 13;
        internal const int PANEL_IMAGE = 14;

        internal static int[] StringKeyArray = { PANEL_IMAGENAME };
        internal static int[] ImageKeyArray = { PANEL_IMAGE };
    }
}
