/*
 * XML writer that drops the xmlns:xsd and xmlns:xsi declarations and every attribute in the XML
 * Schema instance namespace. WriteStartAttribute sets a flag instead of starting such an
 * attribute, WriteString discards text while the flag is set, and WriteEndAttribute clears it.
 * Each attribute must therefore go through these three calls in that order.
 */
using System.Text;
using System.Xml;

namespace MineTra.Objetos
{
    public class XmlTextWriterFormatado : XmlTextWriter
    {
        bool ignorar;

        public XmlTextWriterFormatado(System.IO.TextWriter w) : base(w)
        {
        }

        public XmlTextWriterFormatado(System.IO.Stream w, Encoding encoding) : base(w, encoding)
        {
        }

        public XmlTextWriterFormatado(string filename, Encoding encoding) : base(filename, encoding)
        {
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            // The namespace test stands on its own, so attributes such as xsi:nil or xsi:type are
            // dropped too, not just the declarations.
            if ((prefix == "xmlns" && (localName == "xsd" || localName == "xsi")) || ns == "http://www.w3.org/2001/XMLSchema-instance")
            {
                ignorar = true;
            }
            else
            {
                base.WriteStartAttribute(prefix, localName, ns);
            }
        }
        public override void WriteString(string text)
        {
            if (!ignorar)
            {
                base.WriteString(text);
            }
        }
        public override void WriteEndAttribute()
        {
            if (ignorar)
            {
                ignorar = false;
            }
            else
            {
                base.WriteEndAttribute();
            }
        }
    }
}
