using System;

namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMCredentials
    {
        public enum RDMCredentialType
        {
            Default,
            KeePass,
            LastPass,
            PasswordSafe,
            OnePassword,
            RoboForm,
            ChromePasswordManager,
            FirefoxPasswordManager,
            WindowsVault,
            PasswordVaultManager,
            AddOn,
            SecretServer,
            DataVault,
            ConnectionString,
            PrivateKey,
            Passwordstate,
            PleasantPasswordServer,
            ScorpionServer,
            ManagedEngine,
            AppleKeychain,
            CyberArk
        }

        public enum RDMPrivateKeyType
        {
            NoKey,
            File,
            Data,
            Link,
        }

        private RDMCredentialType credentialType;
        private string safePassword;
        private string userName;
        private string domain;
        private string privateKeyFileName;
        private RDMPrivateKeyType privateKeyType;
        private string safePrivateKeyData;


        [System.Xml.Serialization.XmlElement]
        public RDMCredentialType CredentialType
        {
            get
            {
                return this.credentialType;
            }

            set
            {
                this.credentialType = value;
            }
        }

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


        [System.Xml.Serialization.XmlElement]
        public string PrivateKeyFileName
        {
            get
            {
                return this.privateKeyFileName;
            }

            set
            {
                privateKeyFileName = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public RDMPrivateKeyType PrivateKeyType
        {
            get
            {
                return this.privateKeyType;
            }

            set
            {
                privateKeyType = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public string SafePrivateKeyData
        {
            get
            {
                return this.safePrivateKeyData;
            }

            set
            {
                safePrivateKeyData = value;
            }
        }
    }
}
