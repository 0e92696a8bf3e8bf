/*
 * Holds iLO settings for XmlSerializer, one element per property named after it. An element absent
 * from the XML leaves its property null, so IgnoreCertificateErrors and AutoSubmit each have three
 * states rather than two.
 */
using System;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMiLO
    {
        [XmlElement]
        public bool? IgnoreCertificateErrors { get; set; }
        [XmlElement]
        public string PasswordControlId { get; set; }
        [XmlElement]
        public string SafePassword { get; set; }
        [XmlElement]
        public string SubmitControlId { get; set; }
        [XmlElement]
        public string UserName { get; set; }
        [XmlElement]
        public string UserNameControlId { get; set; }
        [XmlElement]
        public string Url { get; set; }
        [XmlElement]
        public bool? AutoSubmit { get; set; }
    }
}
