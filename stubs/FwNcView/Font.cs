// Stand-in of OLE's StdFont, whose creation needs Windows' COM: a plain font that keeps what is set.
using stdole;

namespace FwNcView
{
    public class Font : IFontDisp
    {
        public string Name { get; set; }
        public decimal Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short Weight { get; set; }
        public short Charset { get; set; }
    }
}
