/*
 * XML-serializable holder for one entry's credentials: credential kind, user name, domain,
 * passwords, private key source and data, credential mode and password storage. The mode and
 * storage enums come from RDMConnection. Each property only reads or writes its backing field,
 * with no checks or conversion, so the XML mirrors the fields exactly and any rules linking them
 * are left to callers.
 */
using System;

namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMCredentials
    {
        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming a member breaks reading existing
        /// XML, while reordering changes only the numeric values. Default is zero, so a new
        /// instance reports Default.
        /// </summary>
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

        /// <summary>
        /// NoKey is the zero value, so a new instance starts with no key selected.
        /// </summary>
        public enum RDMPrivateKeyType
        {
            NoKey,
            File,
            Data,
            Link,
        }

        private RDMCredentialType credentialType;
        /// <summary>
        /// Stored apart from password; nothing in this class keeps the two in step or decides which
        /// one is used.
        /// </summary>
        private string safePassword;
        private string userName;
        private string domain;
        /// <summary>
        /// Kept alongside safePrivateKeyData; nothing here checks that the one filled in matches
        /// privateKeyType.
        /// </summary>
        private string privateKeyFileName;
        private RDMPrivateKeyType privateKeyType;
        private string safePrivateKeyData;
        private RDMConnection.RDMCredentialMode credentialMode;
        private RDMConnection.RDMPasswordStorage passwordStorage;
        private string password;


        /// <summary>
        /// XmlElement makes every property a child element named after the property, so renaming a
        /// property changes the XML it reads and writes.
        /// </summary>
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

        /// <summary>
        /// The setter accepts any value, including numbers outside the declared members, because
        /// enums in C# are not range-checked.
        /// </summary>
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

        [System.Xml.Serialization.XmlElement]
        public RDMConnection.RDMCredentialMode CredentialMode
        {
            get
            {
                return this.credentialMode;
            }

            set
            {
                this.credentialMode = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public RDMConnection.RDMPasswordStorage PasswordStorage
        {
            get
            {
                return this.passwordStorage;
            }

            set
            {
                this.passwordStorage = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }
    }
}
