// Stand-in for MSXML2 (Microsoft XML 6.0 COM library): the DOM document and nodes, working
// over System.Xml. As in MSXML, a file that can't be read or parsed leaves documentElement null
// instead of throwing, and XPath queries from any node may start at the document root.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace MSXML2
{
    public interface IXMLDOMNode
    {
        string text { get; set; }
        string xml { get; }
        IXMLDOMNamedNodeMap attributes { get; }
        IXMLDOMNodeList selectNodes(string Percorso);
        IXMLDOMNode selectSingleNode(string Percorso);
    }

    public interface IXMLDOMElement : IXMLDOMNode
    {
    }

    public interface IXMLDOMNodeList : IEnumerable
    {
        int length { get; }
    }

    public interface IXMLDOMNamedNodeMap
    {
        IXMLDOMNode getNamedItem(string Nome);
    }

    public class DOMDocument60
    {
        private XmlDocument Documento;

        public IXMLDOMElement documentElement => Documento?.DocumentElement == null ? null : new Nodo_Xml(Documento.DocumentElement);

        public bool load(string Percorso)
        {
            Documento = null;
            try
            {
                XmlDocument Nuovo = new XmlDocument();
                Nuovo.Load(Percorso);
                Documento = Nuovo;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }

    public class DOMDocument60Class : DOMDocument60
    {
    }

    internal class Nodo_Xml : IXMLDOMElement
    {
        private readonly XmlNode Nodo;

        internal Nodo_Xml(XmlNode Nodo)
        {
            this.Nodo = Nodo;
        }

        public string text
        {
            get { return Nodo.InnerText; }
            set { Nodo.InnerText = value; }
        }

        public string xml => Nodo.OuterXml;

        public IXMLDOMNamedNodeMap attributes => Nodo.Attributes == null ? null : new Attributi_Xml(Nodo.Attributes);

        public IXMLDOMNodeList selectNodes(string Percorso)
        {
            return new Lista_Nodi_Xml(Nodo.SelectNodes(Percorso).Cast<XmlNode>().Select(N => (IXMLDOMNode)new Nodo_Xml(N)).ToList());
        }

        public IXMLDOMNode selectSingleNode(string Percorso)
        {
            XmlNode Trovato = Nodo.SelectSingleNode(Percorso);
            return Trovato == null ? null : new Nodo_Xml(Trovato);
        }
    }

    internal class Lista_Nodi_Xml : IXMLDOMNodeList
    {
        private readonly List<IXMLDOMNode> Nodi;

        internal Lista_Nodi_Xml(List<IXMLDOMNode> Nodi)
        {
            this.Nodi = Nodi;
        }

        public int length => Nodi.Count;

        public IEnumerator GetEnumerator()
        {
            return Nodi.GetEnumerator();
        }
    }

    internal class Attributi_Xml : IXMLDOMNamedNodeMap
    {
        private readonly XmlAttributeCollection Attributi;

        internal Attributi_Xml(XmlAttributeCollection Attributi)
        {
            this.Attributi = Attributi;
        }

        public IXMLDOMNode getNamedItem(string Nome)
        {
            XmlAttribute Trovato = Attributi[Nome];
            return Trovato == null ? null : new Nodo_Xml(Trovato);
        }
    }
}
