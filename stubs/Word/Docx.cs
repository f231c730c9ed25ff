// Part of the Word stand-in: reads a .docx into a Document and writes it back, with the Open XML SDK.
// It keeps what the stand-in models: paragraphs with their style, indent and alignment, runs
// with bold, italic, underline, hidden, font name and size, fields and links, the document's
// styles, the headers and footers, the margins, and the Title and Keywords.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    internal static class Docx
    {
        private static readonly Dictionary<string, WdFieldType> FieldTypes = new Dictionary<string, WdFieldType>
        {
            { "PAGE", WdFieldType.wdFieldPage }, { "NUMPAGES", WdFieldType.wdFieldNumPages },
            { "FILENAME", WdFieldType.wdFieldFileName }, { "DATE", WdFieldType.wdFieldDate }
        };

        private static string Id(string name) => name.Replace(" ", string.Empty);

        public static Document Load(Document document)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Open(document.FullName, false))
            {
                MainDocumentPart main = package.MainDocumentPart;
                var names = new Dictionary<string, string>();
                foreach (W.Style s in main.StyleDefinitionsPart?.Styles?.Elements<W.Style>() ?? Enumerable.Empty<W.Style>())
                {
                    string name = s.StyleName?.Val?.Value ?? s.StyleId.Value;
                    name = name.StartsWith("heading ") ? "Heading " + name.Substring(8) : name == "header" ? "Header" : name == "footer" ? "Footer" : name;
                    names[s.StyleId.Value] = name;
                    Style style = document.Styles.Cast<Style>().FirstOrDefault(x => x.NameLocal == name) ?? document.Styles.Add(name);
                    ReadRun(s.StyleRunProperties, style.Values);
                }

                foreach (W.Style s in main.StyleDefinitionsPart?.Styles?.Elements<W.Style>() ?? Enumerable.Empty<W.Style>())
                {
                    if (s.BasedOn?.Val?.Value is string basedOn && names.ContainsKey(basedOn))
                    {
                        document.Styles.Find(names[s.StyleId.Value]).Base = document.Styles.Find(names[basedOn]);
                    }
                }

                W.Body body = main.Document.Body;
                // Only paragraphs that sit directly in the body are read, so tables and the text
                // inside them are dropped, where Word would keep them.
                Read(document.Main, body.Elements<W.Paragraph>(), names, main);
                W.SectionProperties sectPr = body.Elements<W.SectionProperties>().LastOrDefault();
                // All headers, footers and margins come from the body's last section properties
                // and go to the first section, whereas Word keeps each section's own.
                Section section = document.Sections.First;
                foreach (W.HeaderReference reference in sectPr?.Elements<W.HeaderReference>() ?? Enumerable.Empty<W.HeaderReference>())
                {
                    Read(section.Headers[Index(reference.Type)].Story, ((HeaderPart)main.GetPartById(reference.Id)).Header.Elements<W.Paragraph>(), names, main);
                }

                foreach (W.FooterReference reference in sectPr?.Elements<W.FooterReference>() ?? Enumerable.Empty<W.FooterReference>())
                {
                    Read(section.Footers[Index(reference.Type)].Story, ((FooterPart)main.GetPartById(reference.Id)).Footer.Elements<W.Paragraph>(), names, main);
                }

                if (sectPr?.GetFirstChild<W.PageMargin>() is W.PageMargin margin)
                {
                    section.PageSetup.TopMargin = (margin.Top?.Value ?? 1440) / 20f;
                    section.PageSetup.BottomMargin = (margin.Bottom?.Value ?? 1440) / 20f;
                    section.PageSetup.LeftMargin = (margin.Left?.Value ?? 1440) / 20f;
                    section.PageSetup.RightMargin = (margin.Right?.Value ?? 1440) / 20f;
                    section.PageSetup.HeaderDistance = (margin.Header?.Value ?? 720) / 20f;
                    section.PageSetup.FooterDistance = (margin.Footer?.Value ?? 720) / 20f;
                }

                section.PageSetup.OddAndEvenPagesHeaderFooter = main.DocumentSettingsPart?.Settings?.GetFirstChild<W.EvenAndOddHeaders>() != null ? -1 : 0;
                document.Title = package.PackageProperties.Title ?? string.Empty;
                document.Keywords = package.PackageProperties.Keywords ?? string.Empty;
            }

            return document;
        }

        private static WdHeaderFooterIndex Index(EnumValue<W.HeaderFooterValues> type) =>
            type?.Value == W.HeaderFooterValues.Even ? WdHeaderFooterIndex.wdHeaderFooterEvenPages
            : type?.Value == W.HeaderFooterValues.First ? WdHeaderFooterIndex.wdHeaderFooterFirstPage
            : WdHeaderFooterIndex.wdHeaderFooterPrimary;

        private static void Read(Story story, IEnumerable<W.Paragraph> paragraphs, Dictionary<string, string> names, MainDocumentPart main)
        {
            story.Cells.Clear();
            foreach (W.Paragraph paragraph in paragraphs)
            {
                // Only runs, simple fields and hyperlinks that sit directly in the paragraph are
                // read. Other wrappers, such as tracked insertions or content controls, are
                // skipped together with their text.
                foreach (OpenXmlElement element in paragraph.Elements())
                {
                    if (element is W.Run run)
                    {
                        ReadRun(story, run, null, null);
                    }
                    else if (element is W.SimpleField simple)
                    {
                        string code = simple.Instruction?.Value?.Trim() ?? string.Empty;
                        // A code whose first word is not in FieldTypes still becomes a field, an
                        // empty one that keeps its full code text.
                        FieldTypes.TryGetValue(code.Split(' ')[0], out WdFieldType type);
                        var field = new Field(type == 0 ? WdFieldType.wdFieldEmpty : type, code, story.Document);
                        simple.Elements<W.Run>().ToList().ForEach(r => ReadRun(story, r, field, null));
                    }
                    else if (element is W.Hyperlink link)
                    {
                        string address = link.Id != null ? main.HyperlinkRelationships.FirstOrDefault(h => h.Id == link.Id)?.Uri.ToString() : null;
                        link.Elements<W.Run>().ToList().ForEach(r => ReadRun(story, r, null, address));
                    }
                }

                W.ParagraphProperties properties = paragraph.ParagraphProperties;
                string styleId = properties?.ParagraphStyleId?.Val?.Value;
                var format = new ParaFormat
                {
                    Style = styleId != null && names.TryGetValue(styleId, out string name) ? story.Document.Styles.Find(name) : story.Document.Styles.Find("Normal"),
                    LeftIndent = float.TryParse(properties?.Indentation?.Left?.Value, out float left) ? left / 20f : 0f,
                    Alignment = properties?.Justification?.Val?.Value == W.JustificationValues.Center ? WdParagraphAlignment.wdAlignParagraphCenter
                        : properties?.Justification?.Val?.Value == W.JustificationValues.Right ? WdParagraphAlignment.wdAlignParagraphRight
                        : WdParagraphAlignment.wdAlignParagraphLeft,
                    BorderTop = properties?.ParagraphBorders?.TopBorder != null
                };
                story.Cells.Add(new Cell { C = '\r', Para = format });
            }

            if (story.Cells.Count == 0)
            {
                story.Cells.Add(new Cell { C = '\r', Para = new ParaFormat { Style = story.Document.Styles.Find("Normal") } });
            }
        }

        private static void ReadRun(Story story, W.Run run, Field field, string link)
        {
            var font = new Dictionary<string, object>();
            ReadRun(run.RunProperties, font);
            foreach (OpenXmlElement element in run.Elements())
            {
                // Inside a run only text and tab characters become cells. Breaks, symbols,
                // pictures and the code text of fields built from field characters are dropped,
                // unlike in Word.
                string text = element is W.Text t ? t.Text : element is W.TabChar ? "\t" : string.Empty;
                story.Cells.AddRange(text.Select(c => new Cell { C = c, Font = new Dictionary<string, object>(font), Field = field, Link = link }));
            }
        }

        private static void ReadRun(OpenXmlCompositeElement properties, Dictionary<string, object> font)
        {
            if (properties == null)
            {
                return;
            }

            int On(W.OnOffType value) => value == null ? 0 : value.Val == null || value.Val.Value ? -1 : 0;
            if (properties.GetFirstChild<W.Bold>() is W.Bold bold)
            {
                font["Bold"] = On(bold);
            }

            if (properties.GetFirstChild<W.Italic>() is W.Italic italic)
            {
                font["Italic"] = On(italic);
            }

            if (properties.GetFirstChild<W.Vanish>() is W.Vanish vanish)
            {
                font["Hidden"] = On(vanish);
            }

            if (properties.GetFirstChild<W.Underline>() is W.Underline underline)
            {
                // Every underline style other than none is read as single, so a double or dotted
                // underline is not kept as Word would keep it.
                font["Underline"] = underline.Val?.Value == W.UnderlineValues.None ? WdUnderline.wdUnderlineNone : WdUnderline.wdUnderlineSingle;
            }

            if (properties.GetFirstChild<W.RunFonts>()?.Ascii?.Value is string name)
            {
                font["Name"] = name;
            }

            if (float.TryParse(properties.GetFirstChild<W.FontSize>()?.Val?.Value, out float size))
            {
                font["Size"] = size / 2f;
            }
        }

        public static void Save(Document document, string path)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = package.AddMainDocumentPart();
                var styles = new W.Styles();
                foreach (Style style in document.Styles)
                {
                    var element = new W.Style(new W.StyleName { Val = style.NameLocal }) { Type = W.StyleValues.Paragraph, StyleId = Id(style.NameLocal) };
                    if (style.Base != null)
                    {
                        element.Append(new W.BasedOn { Val = Id(style.Base.NameLocal) });
                    }

                    element.Append(WriteRun<W.StyleRunProperties>(style.Values));
                    styles.Append(element);
                }

                main.AddNewPart<StyleDefinitionsPart>().Styles = styles;
                var body = new W.Body(Write(document.Main, main));
                var sectPr = new W.SectionProperties();
                // Only the first section is written, with its headers, footers and margins, as one
                // set of section properties at the end of the body.
                Section section = document.Sections.First;
                foreach (HeaderFooter header in section.Headers)
                {
                    HeaderPart part = main.AddNewPart<HeaderPart>();
                    part.Header = new W.Header(Write(header.Story, main));
                    sectPr.Append(new W.HeaderReference { Type = Type(header.Index), Id = main.GetIdOfPart(part) });
                }

                foreach (HeaderFooter footer in section.Footers)
                {
                    FooterPart part = main.AddNewPart<FooterPart>();
                    part.Footer = new W.Footer(Write(footer.Story, main));
                    sectPr.Append(new W.FooterReference { Type = Type(footer.Index), Id = main.GetIdOfPart(part) });
                }

                PageSetup setup = section.PageSetup;
                sectPr.Append(new W.PageMargin
                {
                    Top = (int)(setup.TopMargin * 20), Bottom = (int)(setup.BottomMargin * 20), Left = (uint)(setup.LeftMargin * 20),
                    Right = (uint)(setup.RightMargin * 20), Header = (uint)(setup.HeaderDistance * 20), Footer = (uint)(setup.FooterDistance * 20)
                });
                body.Append(sectPr);
                main.Document = new W.Document(body);
                main.AddNewPart<DocumentSettingsPart>().Settings = setup.OddAndEvenPagesHeaderFooter != 0 ? new W.Settings(new W.EvenAndOddHeaders()) : new W.Settings();
                package.PackageProperties.Title = document.Title;
                package.PackageProperties.Keywords = document.Keywords;
            }
        }

        private static W.HeaderFooterValues Type(WdHeaderFooterIndex index) =>
            index == WdHeaderFooterIndex.wdHeaderFooterEvenPages ? W.HeaderFooterValues.Even
            : index == WdHeaderFooterIndex.wdHeaderFooterFirstPage ? W.HeaderFooterValues.First
            : W.HeaderFooterValues.Default;

        private static IEnumerable<W.Paragraph> Write(Story story, MainDocumentPart main)
        {
            var paragraph = new W.Paragraph();
            for (int i = 0; i < story.Length; i++)
            {
                Cell cell = story.Cells[i];
                if (cell.C == '\r')
                {
                    ParaFormat format = cell.Para;
                    var properties = new W.ParagraphProperties(new W.ParagraphStyleId { Val = Id(format.Style.NameLocal) });
                    if (format.BorderTop)
                    {
                        properties.Append(new W.ParagraphBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }));
                    }

                    properties.Append(new W.Indentation { Left = ((int)(format.LeftIndent * 20)).ToString() });
                    properties.Append(new W.Justification
                    {
                        Val = format.Alignment == WdParagraphAlignment.wdAlignParagraphCenter ? W.JustificationValues.Center
                            : format.Alignment == WdParagraphAlignment.wdAlignParagraphRight ? W.JustificationValues.Right
                            : W.JustificationValues.Left
                    });
                    paragraph.PrependChild(properties);
                    yield return paragraph;
                    paragraph = new W.Paragraph();
                    continue;
                }

                int end = i;
                while (end + 1 < story.Length && story.Cells[end + 1].C != '\r' && Same(story.Cells[end + 1], cell))
                {
                    end++;
                }

                string text = new string(story.Cells.Skip(i).Take(end - i + 1).Select(c => c.C).ToArray());
                var run = new W.Run(WriteRun<W.RunProperties>(cell.Font));
                foreach (string piece in text.Split('\t').SelectMany((p, n) => n == 0 ? new[] { p } : new[] { "\t", p }))
                {
                    run.Append(piece == "\t" ? (OpenXmlElement)new W.TabChar() : new W.Text(piece) { Space = SpaceProcessingModeValues.Preserve });
                }

                if (cell.Field != null)
                {
                    paragraph.Append(new W.SimpleField(run) { Instruction = cell.Field.Code.Length > 0 ? cell.Field.Code : FieldTypes.First(f => f.Value == cell.Field.Type).Key });
                }
                else if (cell.Link != null)
                {
                    string id = main.AddHyperlinkRelationship(new Uri(cell.Link, UriKind.RelativeOrAbsolute), true).Id;
                    paragraph.Append(new W.Hyperlink(run) { Id = id });
                }
                else
                {
                    paragraph.Append(run);
                }

                i = end;
            }
        }

        private static bool Same(Cell a, Cell b) =>
            a.Field == b.Field && a.Link == b.Link && a.Font.Count == b.Font.Count && a.Font.All(p => b.Font.TryGetValue(p.Key, out object v) && Equals(v, p.Value));

        private static T WriteRun<T>(Dictionary<string, object> font)
            where T : OpenXmlCompositeElement, new()
        {
            var properties = new T();
            if (font.TryGetValue("Name", out object name))
            {
                properties.Append(new W.RunFonts { Ascii = (string)name, HighAnsi = (string)name });
            }

            bool On(string key) => font.TryGetValue(key, out object value) && Convert.ToInt32(value) != 0;
            if (On("Bold"))
            {
                properties.Append(new W.Bold());
            }

            if (On("Italic"))
            {
                properties.Append(new W.Italic());
            }

            if (On("Hidden"))
            {
                properties.Append(new W.Vanish());
            }

            if (font.TryGetValue("Size", out object size))
            {
                properties.Append(new W.FontSize { Val = ((int)(Convert.ToSingle(size) * 2)).ToString() });
            }

            if (On("Underline"))
            {
                properties.Append(new W.Underline { Val = W.UnderlineValues.Single });
            }

            return properties;
        }
    }
}
