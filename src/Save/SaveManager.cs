/*
 * Converts a SaveData plus print settings to and from an XML document with root save, through an
 * XmlHelper cursor. Saving writes a version element, then canvas, print, icon, line, text and
 * anchor sections in a fixed sequence. Loading reads the version, picks a loader by file extension
 * and version, and stores the results in the static Version, SaveData and PrintSetting properties
 * for callers to read afterwards. Each section is read by moving into it, visiting each child
 * element and moving back out, so each Move is matched by a MoveParent.
 */
namespace KantanEcomapCore.Save;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using Config;
using KantanEcomapCore.Objects;

internal static class SaveManager
{
    /// <summary>
    /// Empty until a load reads the version element; afterwards it holds that raw string even if no
    /// loader accepted it.
    /// </summary>
    private static string _version = "";
    public static string Version => _version;
    
    /// <summary>
    /// Replaced by a new empty SaveData at the start of every Load or LoadXml, before parsing. A
    /// failed or unsupported load therefore leaves an empty or partly filled instance.
    /// </summary>
    private static SaveData _saveData;
    public static SaveData SaveData => _saveData;

    /// <summary>
    /// Set only by the loaders. If the version is not accepted, it keeps the value from an earlier
    /// load, or null if there was none.
    /// </summary>
    private static PrintSetting _printSetting;
    public static PrintSetting PrintSetting => _printSetting;
    
    /// <summary>
    /// Writes the same document that GetSave returns, but to a file. The version element comes
    /// first and carries a fixed string that both load paths accept.
    /// </summary>
    public static void Save(string file, SaveData saveData, PrintSetting printSetting)
    {
        XmlHelper xml = new XmlHelper("save");
        xml.AddEle("version", "1.3.2");
        Save_1_0_0(xml, saveData, printSetting);
        xml.Save(file);
    }
    
    /// <summary>
    /// Produces the document as a string, the counterpart of LoadXml, which parses such a string
    /// without any file-extension check.
    /// </summary>
    public static string GetSave(SaveData saveData, PrintSetting printSetting)
    {
        XmlHelper xml = new XmlHelper("save");
        xml.AddEle("version", "1.3.2");
        Save_1_0_0(xml, saveData, printSetting);
        return xml.GetXml();
    }
    
    /// <summary>
    /// Chained AddEle calls with a value add leaf children at the cursor. Each AddEle with only a
    /// name is matched by a MoveParent, so after every section the cursor is back at the save root.
    /// </summary>
    private static void Save_1_0_0(XmlHelper xml, SaveData saveData, PrintSetting printSetting)
    {
        // キャンバスサイズ
        xml.AddEle("canvas_x", saveData.CanvasSize.Width)
            .AddEle("canvas_y", saveData.CanvasSize.Height);
        
        // 印刷マージン
        xml.AddEle("print_margin_t", printSetting.MarginTop)
            .AddEle("print_margin_l", printSetting.MarginLeft)
            .AddEle("print_margin_r", printSetting.MarginRight)
            .AddEle("print_margin_b", printSetting.MarginBottom)
            .AddEle("print_margin_h", printSetting.MarginHeader)
            .AddEle("print_margin_f", printSetting.MarginFooter);
        
        // 印刷用紙サイズ調整
        xml.AddEle("resize_print", printSetting.ResizePrint);
        
        // ヘッダー情報
        xml.AddEle("print_header_left", printSetting.HeaderLeft)
            .AddEle("print_header_center", printSetting.HeaderCenter)
            .AddEle("print_header_right", printSetting.HeaderRight);
        
        // フッター情報
        xml.AddEle("print_footer_left", printSetting.FooterLeft)
            .AddEle("print_footer_center", printSetting.FooterCenter)
            .AddEle("print_footer_right", printSetting.FooterRight);
        
        // アイコン
        xml.AddEle("icons");
        // Each icon becomes an icon element with object-id, id, x and y children, which Load_1_0_0
        // reads back under the same names.
        foreach (IconSave icon in saveData.IconSaves)
        {
            xml.AddEle("icon")
                .AddEle("object-id", icon.ObjectId)
                .AddEle("id", icon.Id)
                .AddEle("x", icon.IconX)
                .AddEle("y", icon.IconY)
                .MoveParent();
        }
        xml.MoveParent();
        
        // 線
        xml.AddEle("lines");
        // Lines are told apart by runtime type and written as free, frame or relation elements; a
        // LineSave of none of these subtypes writes nothing. Enums are stored as integers, which
        // the loader checks with Enum.IsDefined.
        foreach (LineSave line in saveData.LineSaves)
        {
            // Free lines need a separate MoveParent after the loop because the p children go
            // inside the free element; three points, for example, yield three p elements, each
            // with x and y.
            if (line is LineFreeSave freeLine)
            {
                xml.AddEle("free")
                    .AddEle("object-id", freeLine.ObjectId)
                    .AddEle("line-free-type", (int)freeLine.LineFreeType)
                    .AddEle("line-width", freeLine.LineWidth)
                    .AddEle("line-type", (int)freeLine.LineType);
                // Each p is opened and closed in one chain, so the next p is a sibling and not a
                // child.
                foreach (Point p in freeLine.LinePoints)
                {
                    xml.AddEle("p")
                        .AddEle("x", (p.X))
                        .AddEle("y", (p.Y))
                        .MoveParent();
                }
                xml.MoveParent();
            }
            else if (line is LineFrameSave frameLine)
            {
                // Frame and relation elements have only leaf children, so their chains end with
                // MoveParent directly. The rectangle is split into four range values.
                xml.AddEle("frame")
                    .AddEle("object-id", frameLine.ObjectId)
                    .AddEle("line-frame-type", (int)frameLine.LineFrameType)
                    .AddEle("line-width", frameLine.LineWidth)
                    .AddEle("line-type", (int)frameLine.LineType)
                    .AddEle("range-x", frameLine.Range.X)
                    .AddEle("range-y", frameLine.Range.Y)
                    .AddEle("range-w", frameLine.Range.Width)
                    .AddEle("range-h", frameLine.Range.Height)
                    .MoveParent();
            }
            else if (line is LineRelationSave relationLine)
            {
                // Start and end are flattened into four integers; for example, a start of (5, 8)
                // becomes start-x 5 and start-y 8.
                xml.AddEle("relation")
                    .AddEle("object-id", relationLine.ObjectId)
                    .AddEle("line-relation-type",
                        (int)relationLine.LineRelationType)
                    .AddEle("line-arrow", (int)relationLine.LineArrow)
                    .AddEle("line-width", relationLine.LineWidth)
                    .AddEle("line-type", (int)relationLine.LineType)
                    .AddEle("start-x", relationLine.Start.X)
                    .AddEle("start-y", relationLine.Start.Y)
                    .AddEle("end-x", relationLine.End.X)
                    .AddEle("end-y", relationLine.End.Y)
                    .MoveParent();
            }
        }
        xml.MoveParent();
            
        // テキスト
        xml.AddEle("texts");
        // Font size and vertical writing are read back with float.Parse and bool.Parse, so their
        // written text has to be something those methods accept.
        foreach (TextSave t in saveData.TextSaves)
        {
            xml.AddEle("text")
                .AddEle("object-id", t.ObjectId)
                .AddEle("text", t.Text)
                .AddEle("font-size", t.FontSize)
                .AddEle("vertical-writing", t.VerticalWriting)
                .AddEle("x", t.X)
                .AddEle("y", t.Y)
                .MoveParent();
        }
        xml.MoveParent();
        
        // アンカー
        xml.AddEle("anchors");
        // Anchors carry only the ids taken from the anchor's line and target objects, the anchor
        // point as an integer, and an index.
        foreach (AnchorSave anchor in saveData.AnchorSaves)
        {
            xml.AddEle("anchor")
                .AddEle("line-relation-object-id", anchor.LineRelationObjectId)
                .AddEle("anchor-point", (int)anchor.AnchorPoint)
                .AddEle("target-object-id", anchor.TargetObjectId)
                .AddEle("target-anchor-idx", anchor.TargetAnchorIdx)
                .MoveParent();
        }
        xml.MoveParent();
    }
    
    /// <summary>
    /// Resets SaveData, parses the file and reads the version, then dispatches on the extension. An
    /// .eco file of any accepted version uses Load_1_0_0, and a .gen file uses a genogram loader.
    /// An unknown extension or version runs no loader and returns without error, leaving SaveData
    /// empty.
    /// </summary>
    public static void Load(string file)
    {
        _saveData = new SaveData();
        XmlHelper xml = XmlHelper.Load(file, "save");
        _version = xml.Value("version");

        // エコマップ
        if (file.EndsWith(".eco"))
        {
            if (_version == "1.0.0"
                || _version == "1.0.1"
                || _version == "1.3.1"
                || _version == "1.3.2")
            {
                Load_1_0_0(xml);
            }
        }
        // 遺伝子図
        else if (file.EndsWith(".gen"))
        {
            // Version 1.0.0 alone uses LoadGenogram_1_0_0, which reads free lines from a fences
            // section. The later accepted versions share LoadGenogram_1_0_1, which reads them from
            // lines.
            if (_version == "1.0.0")
            {
                LoadGenogram_1_0_0(xml);
            }
            else if (_version == "1.0.1")
            {
                LoadGenogram_1_0_1(xml);
            }
            else if (_version == "1.3.1")
            {
                LoadGenogram_1_0_1(xml);
            }
            else if (_version == "1.3.2")
            {
                LoadGenogram_1_0_1(xml);
            }
        }
    }

    /// <summary>
    /// Same reset and version check as Load, but for an XML string with no extension, so only
    /// Load_1_0_0 can run here.
    /// </summary>
    public static void LoadXml(string xml)
    {
        _saveData = new SaveData();
        XmlHelper xmlHelper = XmlHelper.LoadXml(xml, "save");
        _version = xmlHelper.Value("version");

        // エコマップ
        if (_version == "1.0.0"
            || _version == "1.0.1"
            || _version == "1.3.1"
            || _version == "1.3.2")
        {
            Load_1_0_0(xmlHelper);
        }        
    }
    
    /// <summary>
    /// Reads the eco format section by section. A malformed number or flag makes its Parse call
    /// throw, and an enum value outside its type throws ApplicationException. Either way loading
    /// stops part way, with SaveData partly filled.
    /// </summary>
    private static void Load_1_0_0(XmlHelper xml)
    {
        // Width comes from canvas_x and height from canvas_y, mirroring how Save_1_0_0 wrote them.
        _saveData.CanvasSize = new System.Drawing.Size(
            int.Parse(xml.Value("canvas_x")), int.Parse(xml.Value("canvas_y")));
        
        // 印刷設定
        _printSetting = new PrintSetting(
            decimal.Parse(xml.Value("print_margin_t")),
            decimal.Parse(xml.Value("print_margin_l")),
            decimal.Parse(xml.Value("print_margin_r")),
            decimal.Parse(xml.Value("print_margin_b")),
            decimal.Parse(xml.Value("print_margin_h")),
            decimal.Parse(xml.Value("print_margin_f")),
            bool.Parse(xml.Value("resize_print")),
            xml.Value("print_header_left"), xml.Value("print_header_center"),
            xml.Value("print_header_right"), xml.Value("print_footer_left"),
            xml.Value("print_footer_center"), xml.Value("print_footer_right"));

        // アイコン
        foreach (XmlNode node in xml.Move("icons").GetEles())
        {
            xml.Move(node);
            _saveData.IconSaves.Add(new IconSave(
                xml.Value("object-id"), xml.Value("id"),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // 線
        foreach (XmlNode node in xml.Move("lines").GetEles())
        {
            // The element name selects the subtype. An element with any other name is skipped, but
            // MoveParent still runs so the cursor stays in step.
            xml.Move(node);
            if (xml.Name() == "free")
            {
                // Points are gathered in document order, so the rebuilt line keeps its point
                // sequence.
                List<Point> linePoints = new List<Point>();
                foreach (XmlNode childNode in xml.GetEles("p"))
                {
                    xml.Move(childNode);
                    linePoints.Add(new Point(
                        int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
                    xml.MoveParent();
                }
                // Each enum integer is checked with Enum.IsDefined before the cast, because a cast
                // alone would accept any integer, such as 99 for a type with no such member.
                if (!Enum.IsDefined(
                    typeof(LineFreeType), int.Parse(xml.Value("line-free-type"))))
                {
                    throw new ApplicationException();
                }
                if (!Enum.IsDefined(
                    typeof(LineType), int.Parse(xml.Value("line-type"))))
                {
                    throw new ApplicationException();
                }
                _saveData.LineSaves.Add(new LineFreeSave(
                    xml.Value("object-id"),
                    (LineFreeType)int.Parse(xml.Value("line-free-type")),
                    int.Parse(xml.Value("line-width")),
                    (LineType)int.Parse(xml.Value("line-type")),
                    linePoints));
            }
            else if (xml.Name() == "frame")
            {
                if (!Enum.IsDefined(
                    typeof(LineFrameType), int.Parse(xml.Value("line-frame-type"))))
                {
                    throw new ApplicationException();
                }
                if (!Enum.IsDefined(
                    typeof(LineType), int.Parse(xml.Value("line-type"))))
                {
                    throw new ApplicationException();
                }
                _saveData.LineSaves.Add(new LineFrameSave(
                    xml.Value("object-id"),
                    (LineFrameType)int.Parse(xml.Value("line-frame-type")),
                    int.Parse(xml.Value("line-width")),
                    (LineType)int.Parse(xml.Value("line-type")),
                    new Rectangle(
                        int.Parse(xml.Value("range-x")),
                        int.Parse(xml.Value("range-y")),
                        int.Parse(xml.Value("range-w")),
                        int.Parse(xml.Value("range-h")))
                    ));
            }
            else if (xml.Name() == "relation")
            {
                // Relation lines check three enums, and all three must be defined before the save
                // object is built.
                if (!Enum.IsDefined(
                    typeof(LineRelationType), int.Parse(xml.Value("line-relation-type"))))
                {
                    throw new ApplicationException();
                }
                if (!Enum.IsDefined(
                    typeof(LineArrow), int.Parse(xml.Value("line-arrow"))))
                {
                    throw new ApplicationException();
                }
                if (!Enum.IsDefined(
                    typeof(LineType), int.Parse(xml.Value("line-type"))))
                {
                    throw new ApplicationException();
                }
                _saveData.LineSaves.Add(new LineRelationSave(
                    xml.Value("object-id"),
                    (LineRelationType)int.Parse(xml.Value("line-relation-type")),
                    (LineArrow)int.Parse(xml.Value("line-arrow")),
                    int.Parse(xml.Value("line-width")),
                    (LineType)int.Parse(xml.Value("line-type")),
                    new Point(
                        int.Parse(xml.Value("start-x")),
                        int.Parse(xml.Value("start-y"))),
                    new Point(
                        int.Parse(xml.Value("end-x")),
                        int.Parse(xml.Value("end-y")))
                    ));
            }
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // テキスト
        foreach (XmlNode node in xml.Move("texts").GetEles())
        {
            xml.Move(node);
            _saveData.TextSaves.Add(new TextSave(
                xml.Value("object-id"), xml.Value("text"),
                float.Parse(xml.Value("font-size")),
                bool.Parse(xml.Value("vertical-writing")),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // アンカー
        foreach (XmlNode node in xml.Move("anchors").GetEles())
        {
            xml.Move(node);
            // Only the anchor point is validated; the ids and the index are stored as read.
            if (!Enum.IsDefined(
                typeof(AnchorPoint), int.Parse(xml.Value("anchor-point"))))
            {
                throw new ApplicationException();
            }
            _saveData.AnchorSaves.Add(new AnchorSave(
                xml.Value("line-relation-object-id"),
                (AnchorPoint)int.Parse(xml.Value("anchor-point")),
                xml.Value("target-object-id"),
                int.Parse(xml.Value("target-anchor-idx"))));
            xml.MoveParent();
        }
        xml.MoveParent();
    }
    
    /// <summary>
    /// Reads the first genogram format into the eco model. It reads no object-id elements: every
    /// icon, line and text gets a fresh id from Common.GetObjectId. No anchors section is read, so
    /// AnchorSaves stays empty.
    /// </summary>
    private static void LoadGenogram_1_0_0(XmlHelper xml)
    {
        _saveData.CanvasSize = new System.Drawing.Size(
            int.Parse(xml.Value("canvas_x")), int.Parse(xml.Value("canvas_y")));
        
        // 印刷設定
        _printSetting = new PrintSetting(
            decimal.Parse(xml.Value("print_margin_t")),
            decimal.Parse(xml.Value("print_margin_l")),
            decimal.Parse(xml.Value("print_margin_r")),
            decimal.Parse(xml.Value("print_margin_b")),
            decimal.Parse(xml.Value("print_margin_h")),
            decimal.Parse(xml.Value("print_margin_f")),
            bool.Parse(xml.Value("resize_print")),
            xml.Value("print_header_left"), xml.Value("print_header_center"),
            xml.Value("print_header_right"), xml.Value("print_footer_left"),
            xml.Value("print_footer_center"), xml.Value("print_footer_right"));
        
        // アイコン
        foreach (XmlNode node in xml.Move("icons").GetEles())
        {
            xml.Move(node);
            _saveData.IconSaves.Add(new IconSave(
                Common.GetObjectId(), xml.Value("id"),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // 囲い
        foreach (XmlNode node in xml.Move("fences").GetEles())
        {
            xml.Move(node);
            List<Point> linePoints = new List<Point>();
            foreach (XmlNode childNode in xml.GetEles("p"))
            {
                xml.Move(childNode);
                linePoints.Add(new Point(
                    int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
                xml.MoveParent();
            }
            if (!Enum.IsDefined(
                typeof(GenogramLineType), int.Parse(xml.Value("line-type"))))
            {
                throw new ApplicationException();
            }
            // One GenogramLineType decides both the shape and the dash style. LineSolid gives
            // ContinuousStraight and Solid, LineDash gives ContinuousStraight and Dashed, and
            // FenceDash gives FenceCurve and Dashed. Any other defined value keeps the defaults,
            // FenceCurve and Solid.
            GenogramLineType genogramLineType =
                (GenogramLineType)int.Parse(xml.Value("line-type"));
            LineFreeType lineFreeType = LineFreeType.FenceCurve;
            if (genogramLineType == GenogramLineType.LineSolid
                || genogramLineType == GenogramLineType.LineDash)
            {
                lineFreeType = LineFreeType.ContinuousStraight;
            }
            LineType lineType = LineType.Solid;
            if (genogramLineType == GenogramLineType.FenceDash
                || genogramLineType == GenogramLineType.LineDash)
            {
                lineType = LineType.Dashed;
            }
            // The format stores no width, so every converted line gets width 1.
            _saveData.LineSaves.Add(new LineFreeSave(
                Common.GetObjectId(),
                lineFreeType,
                1,
                lineType,
                linePoints));
            xml.MoveParent();
        }
        xml.MoveParent();

        // テキスト
        foreach (XmlNode node in xml.Move("texts").GetEles())
        {
            xml.Move(node);
            _saveData.TextSaves.Add(new TextSave(
                Common.GetObjectId(), xml.Value("text"),
                float.Parse(xml.Value("font-size")),
                bool.Parse(xml.Value("vertical-writing")),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
    }
    
    /// <summary>
    /// Same as LoadGenogram_1_0_0 except that free lines come from a lines section instead of
    /// fences. The type mapping, the fixed width of 1 and the fresh object ids are the same.
    /// </summary>
    private static void LoadGenogram_1_0_1(XmlHelper xml)
    {
        _saveData.CanvasSize = new System.Drawing.Size(
            int.Parse(xml.Value("canvas_x")), int.Parse(xml.Value("canvas_y")));
        
        // 印刷設定
        _printSetting = new PrintSetting(
            decimal.Parse(xml.Value("print_margin_t")),
            decimal.Parse(xml.Value("print_margin_l")),
            decimal.Parse(xml.Value("print_margin_r")),
            decimal.Parse(xml.Value("print_margin_b")),
            decimal.Parse(xml.Value("print_margin_h")),
            decimal.Parse(xml.Value("print_margin_f")),
            bool.Parse(xml.Value("resize_print")),
            xml.Value("print_header_left"), xml.Value("print_header_center"),
            xml.Value("print_header_right"), xml.Value("print_footer_left"),
            xml.Value("print_footer_center"), xml.Value("print_footer_right"));
        
        // アイコン
        foreach (XmlNode node in xml.Move("icons").GetEles())
        {
            xml.Move(node);
            _saveData.IconSaves.Add(new IconSave(
                Common.GetObjectId(), xml.Value("id"),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // 線
        foreach (XmlNode node in xml.Move("lines").GetEles())
        {
            // Every child of lines is treated as a free line, whatever its element name.
            xml.Move(node);
            List<Point> linePoints = new List<Point>();
            foreach (XmlNode childNode in xml.GetEles("p"))
            {
                xml.Move(childNode);
                linePoints.Add(new Point(
                    int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
                xml.MoveParent();
            }
            if (!Enum.IsDefined(
                typeof(GenogramLineType), int.Parse(xml.Value("line-type"))))
            {
                throw new ApplicationException();
            }
            GenogramLineType genogramLineType =
                (GenogramLineType)int.Parse(xml.Value("line-type"));
            LineFreeType lineFreeType = LineFreeType.FenceCurve;
            if (genogramLineType == GenogramLineType.LineSolid
                || genogramLineType == GenogramLineType.LineDash)
            {
                lineFreeType = LineFreeType.ContinuousStraight;
            }
            LineType lineType = LineType.Solid;
            if (genogramLineType == GenogramLineType.FenceDash
                || genogramLineType == GenogramLineType.LineDash)
            {
                lineType = LineType.Dashed;
            }
            _saveData.LineSaves.Add(new LineFreeSave(
                Common.GetObjectId(),
                lineFreeType,
                1,
                lineType,
                linePoints));
            xml.MoveParent();
        }
        xml.MoveParent();
        
        // テキスト
        foreach (XmlNode node in xml.Move("texts").GetEles())
        {
            xml.Move(node);
            // Texts keep their stored content, size, direction and position, but like icons they
            // get new object ids.
            _saveData.TextSaves.Add(new TextSave(
                Common.GetObjectId(), xml.Value("text"),
                float.Parse(xml.Value("font-size")),
                bool.Parse(xml.Value("vertical-writing")),
                int.Parse(xml.Value("x")), int.Parse(xml.Value("y"))));
            xml.MoveParent();
        }
        xml.MoveParent();
    }
}
