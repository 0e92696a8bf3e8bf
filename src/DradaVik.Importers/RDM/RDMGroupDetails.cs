/*
 * XML-serializable holder for a group's shared credential details: a password, a user name and a
 * domain. Each property only passes its value through to the backing field.
 */
using System;


namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMGroupDetails
    {
        private string safePassword;
        private string userName;
        private string domain;

        /// <summary>
        /// These element names match those in RDMCredentials, so both classes read and write the
        /// same element names for these three values.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string SafePassword
        {
            get
            {
                return this.safePassword;
            }

            set
            {
                this.safePassword = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public string Domain
        {
            get
            {
                return this.domain;
            }

            set
            {
                this.domain = value;
            }
        }
    }
}
