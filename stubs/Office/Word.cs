// Stand-in for Microsoft Word (host program): the members ElvoLor - Office calls. A document is
// made from the text of its template (.dotx), kept in memory as Word keeps it ("\r" ends a
// paragraph, "\t" is a tab), and written by SaveAs2 to a real .docx through DocumentFormat.OpenXml.
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public enum WdColor
    {
        wdColorRed = 255
    }

    public class Application
    {
        public Documents Documents { get; } = new Documents();

        public Microsoft.Office.Core.LanguageSettings LanguageSettings { get; } = new Microsoft.Office.Core.LanguageSettings();

        public bool Visible { get; set; }
    }

    public class Documents
    {
        public Document Add(object Template)
        {
            Document Documento = new Document();
            using (WordprocessingDocument Modello = WordprocessingDocument.Open((string)Template, false))
            {
                foreach (W.Paragraph Paragrafo in Modello.MainDocumentPart.Document.Body.Elements<W.Paragraph>())
                {
                    foreach (OpenXmlElement Parte in Paragrafo.Descendants())
                    {
                        if (Parte is W.Text)
                        {
                            Documento.Testo.Append(Parte.InnerText);
                        }
                        if (Parte is W.TabChar)
                        {
                            Documento.Testo.Append('\t');
                        }
                    }
                    Documento.Testo.Append('\r');
                }
            }
            return Documento;
        }
    }

    public class Document
    {
        internal readonly StringBuilder Testo = new StringBuilder();

        public Range Content => new Range(this);

        public void SaveAs2(object FileName)
        {
            using (WordprocessingDocument Documento = WordprocessingDocument.Create((string)FileName, WordprocessingDocumentType.Document))
            {
                W.Body Corpo = new W.Body();
                foreach (string Paragrafo in Testo.ToString().TrimEnd('\r').Split('\r'))
                {
                    W.Run Rigo = new W.Run();
                    string[] Pezzi = Paragrafo.Split('\t');
                    for (int i = 0; i < Pezzi.Length; i++)
                    {
                        if (i > 0)
                        {
                            Rigo.Append(new W.TabChar());
                        }
                        if (Pezzi[i] != "")
                        {
                            Rigo.Append(new W.Text(Pezzi[i]) { Space = SpaceProcessingModeValues.Preserve });
                        }
                    }
                    Corpo.Append(new W.Paragraph(Rigo));
                }
                Documento.AddMainDocumentPart().Document = new W.Document(Corpo);
            }
        }
    }

    public class Range
    {
        private readonly Document Documento;

        internal Range(Document Documento)
        {
            this.Documento = Documento;
        }

        public void InsertAfter(string Text)
        {
            Documento.Testo.Append(Text);
        }
    }
}
