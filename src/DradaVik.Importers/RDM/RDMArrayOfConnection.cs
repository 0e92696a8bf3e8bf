/*
 * Holds the connection list read from an ArrayOfConnection XML root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDM
{
    [XmlRoot("ArrayOfConnection")]
    public class RDMArrayOfConnection
    {
        /// <summary>
        /// XmlElement puts each Connection directly under the root, with no wrapping list element.
        /// </summary>
        [XmlElement("Connection")]
        public List<RDMConnection> Connections
        {
            get;
            set;
        }
    }
}
