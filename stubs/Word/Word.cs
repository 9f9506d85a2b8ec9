// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Word's interop package is not
// served here and Word can't run off Windows. Only the members DocumentInput calls, with plain
// behaviour: a document is the text of the .docx's main document part, Find and replace work on
// that text, AddPicture draws no picture, and SaveAs writes a copy of the opened .docx with the
// edited text whatever the format (there is no PDF renderer).
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment { wdAlignParagraphCenter }
    public enum WdReplace { wdReplaceAll }
    public enum WdSaveOptions { wdSaveChanges }
    public enum WdSaveFormat { wdFormatPDF }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public Documents Documents { get; }
        public Selection Selection => new Selection(ActiveDocument);
        internal Document ActiveDocument { get; set; }

        /// <summary>
        /// Does nothing in this stub, whereas Word's Quit ends the Word process.
        /// </summary>
        public void Quit() { }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Open(object FileName)
        {
            var document = new Document(application, (string)FileName);
            document.Activate();
            return document;
        }
    }

    public class Document
    {
        private const string MainRelationship = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        private readonly Application application;
        private readonly string path;

        internal Document(Application application, string path)
        {
            this.application = application;
            this.path = path;
            using (var package = Package.Open(path, FileMode.Open, FileAccess.Read))
            using (var reader = new StreamReader(MainPart(package).GetStream(FileMode.Open, FileAccess.Read), Encoding.UTF8))
                Text = reader.ReadToEnd();
        }

        internal string Text { get; set; }
        public Range Content => new Range(this);

        public void Activate()
        {
            application.ActiveDocument = this;
        }

        public void SaveAs(object FileName, object FileFormat = null, object LockComments = null)
        {
            File.Copy(path, (string)FileName, true);
            using (var package = Package.Open((string)FileName, FileMode.Open, FileAccess.ReadWrite))
            using (var writer = new StreamWriter(MainPart(package).GetStream(FileMode.Create, FileAccess.Write), new UTF8Encoding(false)))
                writer.Write(Text);
        }

        /// <summary>
        /// Ignores SaveChanges and closes nothing, whereas Word's Close closes the document and
        /// saves it first when given wdSaveChanges.
        /// </summary>
        public void Close(object SaveChanges = null) { }

        private static PackagePart MainPart(Package package)
        {
            var relationship = package.GetRelationshipsByType(MainRelationship).First();
            return package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri));
        }
    }

    public class Range
    {
        private readonly Document document;

        internal Range(Document document)
        {
            this.document = document;
            Find = new Find(document);
            InlineShapes = new InlineShapes(this);
        }

        public Find Find { get; }
        public InlineShapes InlineShapes { get; }
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        /// <summary>
        /// Gives a range over the whole document again, whereas Word's Next gives the range of the
        /// following unit.
        /// </summary>
        public Range Next() => new Range(document);
    }

    public class Selection
    {
        internal Selection(Document document)
        {
            Find = new Find(document);
        }

        public Find Find { get; }
    }

    public class Find
    {
        private readonly Document document;

        internal Find(Document document)
        {
            this.document = document;
        }

        public string Text { get; set; }
        public bool Found { get; private set; }
        public Replacement Replacement { get; } = new Replacement();

        public bool Execute(object FindText = null, object Replace = null)
        {
            if (FindText != null)
                Text = (string)FindText;
            // Searches the raw XML of the main part rather than the visible text as Word does, so
            // a phrase split across runs is not found here.
            Found = !string.IsNullOrEmpty(Text) && document.Text.Contains(Text);
            if (Found && Equals(Replace, WdReplace.wdReplaceAll))
                document.Text = document.Text.Replace(Text, SecurityElement.Escape(Replacement.Text ?? ""));
            return Found;
        }
    }

    public class Replacement
    {
        public string Text { get; set; }
    }

    public class InlineShapes
    {
        private readonly Range range;

        internal InlineShapes(Range range)
        {
            this.range = range;
        }

        public InlineShape AddPicture(string FileName) => new InlineShape(range);
    }

    public class InlineShape
    {
        internal InlineShape(Range range)
        {
            Range = range;
        }

        public Range Range { get; }
    }

    public class ParagraphFormat
    {
        /// <summary>
        /// Only stored: unlike in Word, setting it changes nothing in the saved file.
        /// </summary>
        public WdParagraphAlignment Alignment { get; set; }
    }
}
