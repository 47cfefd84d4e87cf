// Stand-in for the Revit API: text notes and their types. A text note belongs to the view it is
// written in; its type holds the font, the size on paper and the width factor.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum HorizontalTextAlignment { Left, Center, Right }

    public partial class TextNoteType : ElementType
    {
        public ElementType Duplicate(string name) { return WallType.DuplicateType(this, name, t => { }); }

        /// <summary>The text type every project has: 仿宋, 3.5 mm on paper, width factor 0.7.</summary>
        internal static void AddDefault(Document doc)
        {
            TextNoteType t = doc.AddElement(new TextNoteType { Category = Category.Get(BuiltInCategory.OST_TextNotes), FamilyName = "文字" });
            t.InitName("仿宋_3.5mm");
            t.AddParameter("文字字体", StorageType.String, ParameterType.Text, "仿宋", BuiltInParameter.TEXT_FONT);
            t.AddParameter("文字大小", StorageType.Double, ParameterType.Length, 3.5 / 304.8, BuiltInParameter.TEXT_SIZE);
            t.AddParameter("宽度系数", StorageType.Double, ParameterType.Number, 0.7, BuiltInParameter.TEXT_WIDTH_SCALE);
            t.AddParameter("引线/边界偏移量", StorageType.Double, ParameterType.Length, 2.0 / 304.8, BuiltInParameter.LEADER_OFFSET_SHEET);
        }
    }

    public partial class TextNoteOptions
    {
        public TextNoteOptions(ElementId typeId) { TypeId = typeId; }
        public ElementId TypeId { get; set; }
        public HorizontalTextAlignment HorizontalAlignment { get; set; } = HorizontalTextAlignment.Left;
        /// <summary>Counter-clockwise, radians, about the position.</summary>
        public double Rotation { get; set; }
    }

    public partial class TextNote : Element
    {
        public string Text { get; private set; }
        /// <summary>The text's insertion point: the top of its first line, at its alignment.</summary>
        public XYZ Coord { get; private set; }
        public XYZ BaseDirection { get; private set; }
        public XYZ UpDirection { get; private set; }
        public HorizontalTextAlignment HorizontalAlignment { get; private set; }
        public TextNoteType TextNoteType { get { return Document.GetElement(TypeId) as TextNoteType; } }

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            if (!(document.GetElement(viewId) is View) || !(document.GetElement(options.TypeId) is TextNoteType))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The view or the text note type is not valid.");
            double c = Math.Cos(options.Rotation), s = Math.Sin(options.Rotation);
            TextNote note = new TextNote
            {
                Category = Category.Get(BuiltInCategory.OST_TextNotes), OwnerViewId = viewId, TypeId = options.TypeId,
                Text = text, Coord = position, BaseDirection = new XYZ(c, s, 0), UpDirection = new XYZ(-s, c, 0),
                HorizontalAlignment = options.HorizontalAlignment,
            };
            note.InitName("文字");
            return document.AddElement(note);
        }
    }
}
