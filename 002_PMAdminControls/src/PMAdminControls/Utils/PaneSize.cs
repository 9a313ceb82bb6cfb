/*
 * Holds static, writable pane width fractions, with separate values in the fields suffixed Ja; the
 * struct has no instance data.
 */
namespace PMAdminControls.Utils
{
    public struct PaneSize
    {
        public static float width = 0.75f;
        public static float widthJa = 0.80f;
        public static float qrWidth = 0.65f;
        public static float qrWidthJa = 0.6f;
        public static float rpWidth = 0.65f;
        public static float scrollWidth = 0.75F;
        public static float scrollWidthJa = 0.80F;
    }
}
