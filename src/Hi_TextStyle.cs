/*
 * Groups a label style name, text height, width ratio and font name.
 */
namespace RevitModel
{
    // 文字样式结构体
    public struct Hi_TextStyle
    {
        public string strLabSty;
        public float fTextHt;
        public float fWidthRt;
        public string strFont;
    }
}
