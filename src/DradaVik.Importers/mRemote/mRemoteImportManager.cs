/*
 * Reads an XML connection file and rebuilds its folder tree and connections inside a store. Import
 * loads the document and rejects it when one check on its top node holds. It then reads a version,
 * and for one range of versions calls RequestPassword, which keeps decrypting a protected value
 * and raising PasswordRequired until a result matches or the handler gives no password.
 * ImportFolders and ImportConnections then walk the XML recursively: each folder node becomes a
 * folder whose own children are read next, and each connection node becomes an object whose type
 * is picked by its protocol attribute. The static password field is their shared state: Import
 * resets it, RequestPassword replaces it through its ref parameter and ImportConnections decrypts
 * stored passwords with it, so Import must set it before the walk starts.
 */
namespace DradaVik.Importers.mRemote
{
    using RoyalDocumentLibrary;
    using System;
    using System.Collections;
    using System.IO;
    using System.Security.Cryptography;
    using System.Xml;

    public static class mRemoteImportManager
    {
        private const string DefaultPassword = "mR3m";

        /// <summary>
        /// Password for the file being imported. Import resets it at the start of each call,
        /// RequestPassword may replace it with the answer of a PasswordRequired handler, and
        /// ImportConnections decrypts every connection password with whatever it holds at that
        /// time. Being static, it is shared by every call into this class.
        /// </summary>
        private static string password;

        /// <summary>
        /// Backing store for SkipPasswords.
        /// </summary>
        private static bool skipPasswords;

        /// <summary>
        /// Raised by RequestPassword, with a null sender, each time the current password fails to
        /// decrypt the protected value; the args carry the file name, and the handler writes its
        /// answer back into them. The empty delegate initializer keeps the event non-null even with
        /// no subscribers.
        /// </summary>
        public static event System.EventHandler<RoyalDocumentLibrary.RoyalEventArgs> PasswordRequired = delegate { };

        /// <summary>
        /// Only reads or writes the backing field; the try/catch adds nothing but a diagnostic
        /// record (with the new value on set) passed to AddState before rethrowing with throw,
        /// which keeps the original stack trace.
        /// </summary>
        public static bool SkipPasswords
        {
            get
            {
                try
                {
                    return skipPasswords;
                }
                catch (Exception ex)
                {
                    global::ComponentTypeClientLayout.AddState(ex);
                    throw;
                }
            }
            set
            {
                try
                {
                    skipPasswords = value;
                }
                catch (Exception ex)
                {
                    global::ComponentTypeClientLayout.AddState(ex, value);
                    throw;
                }
            }
        }

        /// <summary>
        /// Imports filename into targetFolder, or into a newly created folder when targetFolder is
        /// null, and returns that folder. The locals are declared before the try so the outer catch
        /// can hand every one of them, including partly filled ones, to AddState.
        /// </summary>
        public static RoyalDocumentLibrary.RoyalFolder Import(string filename, RoyalDocumentLibrary.RoyalStore store, RoyalDocumentLibrary.RoyalFolder targetFolder)
        {
            System.Xml.XmlDocument document = default;
            System.Version version = default;
            RoyalDocumentLibrary.RoyalDocument royalDocument = default;
            string protectedValue = default;
            RoyalDocumentLibrary.RoyalFolder result = default;
            try
            {
                // Resets the shared password to a starting value from the resource table; the same
                // resource string is compared again after the walk to tell whether a different
                // password was found.
                password = StringResourceTable.GetString(2056);
                global::PartitionTokenClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(636) != 0);
                // document is the XmlDocument every later step works from; each step reaches its
                // top node through NodeScopeClientLayout, and that node is what ImportFolders and
                // ImportConnections receive as their root.
                document = global::PartitionHelperClientLayout.IncreaseReference();
                global::DatabaseServiceClientLayout.IncreaseReference(document, filename);
                // When this check on the top node against a resource string holds, an exception
                // built from another resource message is thrown before any folder or document is
                // created.
                if (global::AssistantHelperClientLayout.IncreaseReference(global::AssemblyScopeClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), StringResourceTable.GetString(2065)))
                {
                    throw global::DriveEditorClientLayout.IncreaseReference(StringResourceTable.GetString(2088));
                }

                // version starts from two ReadInt32 values and is replaced only when the top node
                // carries the attribute tested next, so a file without it is judged by this
                // default in both range checks.
                version = global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(640), global::PcitureOptionsClientLayout.ReadInt32(644));
                if (global::ServerEditorClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document), StringResourceTable.GetString(2183)))
                {
                    // Reads that attribute's text and turns it into the Version compared below.
                    version = global::OutlineOptionsClientLayout.IncreaseReference(global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), StringResourceTable.GetString(2183))));
                }

                // Two comparisons against bounds built from ReadInt32 values form a version range;
                // only for versions inside it is the protected value read and RequestPassword
                // asked for a password that decrypts it.
                if (global::QueueTokenClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(648), global::PcitureOptionsClientLayout.ReadInt32(652)))
                    && global::AssemblyListClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(656), global::PcitureOptionsClientLayout.ReadInt32(660))))
                {
                    // protectedValue comes straight from an attribute of the top node; the shared
                    // field is passed by ref, so a password found by RequestPassword replaces it
                    // for the rest of the import.
                    protectedValue = global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), StringResourceTable.GetString(2206)));
                    if (!RequestPassword(filename, protectedValue, ref password))
                    {
                        // A declined prompt ends the import here, before any folder is created,
                        // returning the same static value that the two-argument Import passes as
                        // its target folder.
                        document = global::CommandResolverDeploymentOptions.reason;
                        return global::PageInfoDeploymentOptions.reason;
                    }
                }
                else if (global::WindowTokenClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(664), global::PcitureOptionsClientLayout.ReadInt32(668))))
                {
                    // Versions matching this other comparison skip the password step and only
                    // repeat the earlier flag call with a different ReadInt32 value.
                    global::PartitionTokenClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(672) != 0);
                }

                // royalDocument keeps this initial value when a target folder is given and is
                // replaced only when a new folder is built below; the password step and the inner
                // catch both test it against null.
                royalDocument = global::BuilderDeploymentOptions.reason;
                try
                {
                    if (targetFolder == null)
                    {
                        // With no target folder, a new one is created in store with three
                        // ReadInt32 flags, named from the top node through the same name setter
                        // and resource name used for folders and connections, and the document
                        // holding it becomes royalDocument.
                        targetFolder = global::VectorClientLayout.IncreaseReference(store, global::PcitureOptionsClientLayout.ReadInt32(676) != 0, global::PcitureOptionsClientLayout.ReadInt32(680) != 0, global::PcitureOptionsClientLayout.ReadInt32(684) != 0);
                        global::ProcessServiceClientLayout.IncreaseReference(targetFolder, global::QueueSiteClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document), StringResourceTable.GetString(291)));
                        royalDocument = global::ComponentSiteDeploymentOptions.IncreaseReference(targetFolder);
                    }

                    // Folders first and connections second, the same order as in every recursive
                    // level, so nested folders and their contents are in place before the root's
                    // own connections are added.
                    ImportFolders(global::NodeScopeClientLayout.IncreaseReference(document), targetFolder);
                    ImportConnections(global::NodeScopeClientLayout.IncreaseReference(document), targetFolder);
                    // When the password differs from the starting one and this call created a
                    // document, that password is set on the document and one more helper runs on
                    // it. Example: the starting password fails, a handler answers with another
                    // that decrypts the protected value, the field now differs, and the new
                    // document receives it; with a given target folder this step is skipped.
                    if (!global::ConditionServiceClientLayout.IncreaseReference(password, StringResourceTable.GetString(2056)) && royalDocument != null)
                    {
                        global::PartitionAttributeClientLayout.IncreaseReference(royalDocument, password);
                        global::RegistryInfoClientLayout.IncreaseReference(royalDocument);
                    }

                    // result is set only after both walks finish, so a failure partway leaves it
                    // at its default in the diagnostic record.
                    result = targetFolder;
                }
                catch (Exception)
                {
                    // On a failed walk, a document this call created is handed with the store and
                    // a ReadInt32 flag to a helper before rethrowing, so the outer catch still
                    // records the failure.
                    if (royalDocument != null)
                    {
                        global::PageDesignerClientLayout.IncreaseReference(store, royalDocument, global::PcitureOptionsClientLayout.ReadInt32(688) != 0);
                    }

                    throw;
                }

                return result;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, filename, store, targetFolder, document, version, royalDocument, protectedValue, result);
                throw;
            }
        }

        /// <summary>
        /// Imports into a new folder and returns its document: the static value passed as target
        /// folder is the one a declined password makes the three-argument Import return, and the
        /// document is taken from the returned folder by the helper Import uses for a new folder.
        /// </summary>
        public static RoyalDocumentLibrary.RoyalDocument Import(string filename, RoyalDocumentLibrary.RoyalStore store)
        {
            try
            {
                return global::ComponentSiteDeploymentOptions.IncreaseReference(global::ConnectionScopeClientLayout.IncreaseReference(filename, store, global::PageInfoDeploymentOptions.reason));
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, filename, store);
                throw;
            }
        }

        /// <summary>
        /// Tries currentPassword on protectedValue and asks PasswordRequired for another until one
        /// works. Returns one ReadInt32 flag when the decrypted text equals either of two resource
        /// strings and another when the handler leaves the answer empty; there is no attempt limit,
        /// so only these two cases or an exception end the loop. Because currentPassword is by ref,
        /// the caller's variable ends up holding the last password tried.
        /// </summary>
        private static bool RequestPassword(string fileName, string protectedValue, ref string currentPassword)
        {
            string decrypted = default;
            RoyalDocumentLibrary.RoyalEventArgs eventArgs = default;
            try
            {
                while (true)
                {
                    // When decryption throws, Decrypt returns its input unchanged, so a wrong
                    // password normally yields text matching neither expected string and falls
                    // through to the prompt.
                    decrypted = Decrypt(protectedValue, currentPassword);
                    if (global::MenuInvokerClientLayout.IncreaseReference(decrypted, StringResourceTable.GetString(2225)) || global::MenuInvokerClientLayout.IncreaseReference(decrypted, StringResourceTable.GetString(2262)))
                    {
                        return global::PcitureOptionsClientLayout.ReadInt32(692) != 0;
                    }

                    // A fresh args object for each attempt, carrying the file name so a handler
                    // can tell which file is locked; the handler's answer is read back from the
                    // same object.
                    eventArgs = global::ActionAttributeClientLayout.IncreaseReference(global::ContextOptionsDeploymentOptions.reason);
                    global::ResourceAttributeClientLayout.IncreaseReference(eventArgs, fileName);
                    global::MenuSettingsClientLayout.IncreaseReference(PasswordRequired, null, eventArgs);
                    // An empty answer counts as giving up; the flag returned here makes Import
                    // stop before creating anything.
                    if (global::FormScopeClientLayout.IncreaseReference(global::DriveStreamClientLayout.IncreaseReference(eventArgs)))
                    {
                        return global::PcitureOptionsClientLayout.ReadInt32(696) != 0;
                    }

                    // Otherwise the answer becomes the password for the next pass of the loop.
                    currentPassword = global::DriveStreamClientLayout.IncreaseReference(eventArgs);
                }
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, fileName, protectedValue, currentPassword, decrypted, eventArgs);
                throw;
            }
        }

        /// <summary>
        /// Decrypts cipherText with a key derived from key and returns the decoded text, or
        /// cipherText itself when either argument fails the empty check or any step throws.
        /// RequestPassword's comparison and the connection-password step both rely on getting the
        /// input back on failure rather than an exception.
        /// </summary>
        private static string Decrypt(string cipherText, string key)
        {
            System.Security.Cryptography.RijndaelManaged rijndael = default;
            byte[] keyBytes = default, iv = default;
            System.Security.Cryptography.CryptoStream cryptoStream = default;
            byte[] plainBytes = default;
            int length = default;
            string result = default;
            try
            {
                // Nothing to decrypt or no key: the input comes back unchanged, so an empty stored
                // password stays empty.
                if (global::FormScopeClientLayout.IncreaseReference(cipherText) || global::FormScopeClientLayout.IncreaseReference(key))
                {
                    return cipherText;
                }

                try
                {
                    rijndael = global::MemoryClientLayout.IncreaseReference();
                    System.Security.Cryptography.MD5CryptoServiceProvider md5 = global::ContextSiteClientLayout.IncreaseReference();
                    // keyBytes are the MD5 digest of the key text's bytes, so the cipher key has a
                    // fixed length whatever the password length; the MD5 provider is released
                    // right after.
                    keyBytes = global::AddinTreeClientLayout.IncreaseReference(md5, global::TemplateTokenClientLayout.IncreaseReference(global::ToolboxAttributeClientLayout.IncreaseReference(), key));
                    global::StubManagerClientLayout.IncreaseReference(md5);
                    // The cipher text is turned into bytes and wrapped in one stream that is read
                    // twice: first directly for the IV, then through the crypto stream.
                    System.IO.MemoryStream stream = global::OptionsCollectionClientLayout.IncreaseReference(global::WindowSetClientLayout.IncreaseReference(cipherText));
                    // iv is a buffer of a ReadInt32-given size filled from the start of the
                    // stream; reading it before the crypto stream exists leaves the position after
                    // the IV, so only the bytes behind it are decrypted.
                    iv = global::AddinSerializerDeploymentOptions.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(700));
                    global::VectorEventArgsClientLayout.IncreaseReference(stream, iv, global::PcitureOptionsClientLayout.ReadInt32(704), global::PcitureOptionsClientLayout.ReadInt32(708));
                    // IV and key are set on the cipher before the crypto stream takes its
                    // decryptor, which uses the values present at that moment.
                    global::ServerTreeClientLayout.IncreaseReference(rijndael, iv);
                    global::EmulatorListClientLayout.IncreaseReference(rijndael, keyBytes);
                    cryptoStream = global::LineDesignerClientLayout.IncreaseReference(stream, global::BookmarkFactoryClientLayout.IncreaseReference(rijndael), (System.Security.Cryptography.CryptoStreamMode)global::PcitureOptionsClientLayout.ReadInt32(712));
                    // The output buffer is sized from the full stream length with two ReadInt32
                    // adjustments; the plain text can be shorter because padding is removed, so
                    // the count returned by the read bounds the decoding, not the buffer size.
                    plainBytes = global::AddinSerializerDeploymentOptions.IncreaseReference((int)(global::ClientHelperClientLayout.IncreaseReference(stream) - global::PcitureOptionsClientLayout.ReadInt32(716) + global::PcitureOptionsClientLayout.ReadInt32(720)));
                    // length is the number of plain bytes actually produced.
                    length = global::VectorEventArgsClientLayout.IncreaseReference(cryptoStream, plainBytes, global::PcitureOptionsClientLayout.ReadInt32(724), (int)global::TextFileStreamDeploymentOptions.IncreaseReference(plainBytes));
                    // The crypto stream is closed and the cipher cleared before decoding; a
                    // failure at either step also lands in the catch below, which then returns
                    // cipherText.
                    global::PcitureScopeClientLayout.IncreaseReference(cryptoStream);
                    global::VectorAttributeClientLayout.IncreaseReference(rijndael);
                    // Decodes only the first length bytes, with the same encoding helper used for
                    // the key text.
                    result = global::EditorStreamClientLayout.IncreaseReference(global::ToolboxAttributeClientLayout.IncreaseReference(), plainBytes, global::PcitureOptionsClientLayout.ReadInt32(728), length);
                    return result;
                }
                catch (Exception)
                {
                    // Failure path: the crypto stream and cipher are released without letting a
                    // second CryptographicException escape, then control falls through to return
                    // cipherText.
                    if (cryptoStream != null)
                    {
                        try
                        {
                            global::PcitureScopeClientLayout.IncreaseReference(cryptoStream);
                        }
                        catch (System.Security.Cryptography.CryptographicException)
                        {
                            // Closing transforms the failed final block again and fails again; the stream is closed all the same.
                        }
                    }
                    if (rijndael != null)
                    {
                        global::VectorAttributeClientLayout.IncreaseReference(rijndael);
                    }
                }

                // Reached only after a caught failure; handing back the input unchanged is what
                // callers compare against or store.
                return cipherText;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, cipherText, key, rijndael, keyBytes, iv, cryptoStream, plainBytes, length, result);
                throw;
            }
        }

        /// <summary>
        /// Creates one folder per folder node under parentNode, attaches it under parentFolder and
        /// recurses into it, so XML nesting depth becomes recursion depth here.
        /// </summary>
        private static void ImportFolders(System.Xml.XmlNode parentNode, RoyalDocumentLibrary.RoyalFolder parentFolder)
        {
            System.Xml.XmlNodeList folderNodes = default;
            RoyalDocumentLibrary.RoyalStore store = default;
            System.Collections.IEnumerator enumerator = default;
            System.Xml.XmlNode folderNode = default;
            RoyalDocumentLibrary.RoyalFolder folder = default;
            System.IDisposable disposable = default;
            try
            {
                // Child folder nodes are selected with a resource query before the null check, so
                // a null parentFolder still runs the query but creates nothing.
                folderNodes = global::FunctionDesignerClientLayout.IncreaseReference(parentNode, StringResourceTable.GetString(2293));
                if (parentFolder == null)
                {
                    return;
                }

                // New folders go into the same store as their parent.
                store = global::NodeTypeClientLayout.IncreaseReference(parentFolder);
                // The list is walked by hand with its enumerator; the finally below disposes it
                // when it is disposable, as a foreach would.
                enumerator = global::AddinConverterClientLayout.IncreaseReference(folderNodes);
                try
                {
                    while (global::XmlFileLoaderClientLayout.IncreaseReference(enumerator))
                    {
                        folderNode = global::SolutionInfoDeploymentOptions.IncreaseReference(global::PcitureProviderClientLayout.IncreaseReference(enumerator));
                        // Each folder is created as an object of a resource-named type in the
                        // store and cast to a folder; CreateConnection builds connections with the
                        // same creation and attach helpers.
                        folder = global::IconLayoutDeploymentOptions.IncreaseReference(global::ClientManagerClientLayout.IncreaseReference(store, StringResourceTable.GetString(268), global::PcitureOptionsClientLayout.ReadInt32(732) != 0));
                        // Name and a second property come from direct lookups on the node, not
                        // from GetAttribute, so neither a default nor exception swallowing applies
                        // to them.
                        global::ProcessServiceClientLayout.IncreaseReference(folder, global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(folderNode), StringResourceTable.GetString(291))));
                        global::DeviceSiteClientLayout.IncreaseReference(folder, global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(folderNode), StringResourceTable.GetString(2340))));
                        // Attached under parentFolder with an empty Guid and two ReadInt32 flags
                        // before recursing, so the folder is already in the tree when its own
                        // children are added.
                        global::TreeNodeLoaderClientLayout.IncreaseReference(parentFolder, folder, System.Guid.Empty, global::PcitureOptionsClientLayout.ReadInt32(736) != 0, global::PcitureOptionsClientLayout.ReadInt32(740) != 0);
                        // Sub-folders first, then this folder's connections, the same order Import
                        // uses at the root.
                        ImportFolders(folderNode, folder);
                        ImportConnections(folderNode, folder);
                    }
                }
                finally
                {
                    // Runs whether the loop ends normally or throws, so the enumerator is disposed
                    // before an exception reaches the outer catch.
                    disposable = global::MethodDeploymentOptions.IncreaseReference(enumerator);
                    if (disposable != null)
                    {
                        global::ToolbarCollectionClientLayout.IncreaseReference(disposable);
                    }
                }
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, parentNode, parentFolder, folderNodes, store, enumerator, folderNode, folder, disposable);
                throw;
            }
        }

        /// <summary>
        /// Turns every connection node under parentNode into a connection in parentFolder. The
        /// protocol attribute picks a branch; each branch creates its object through
        /// CreateConnection and sets protocol-specific properties, then all created connections
        /// share the block for name, other text properties and credentials. Nodes whose protocol
        /// matches none of the tested texts are skipped.
        /// </summary>
        private static void ImportConnections(System.Xml.XmlNode parentNode, RoyalDocumentLibrary.RoyalFolder parentFolder)
        {
            RoyalDocumentLibrary.RoyalStore store = default;
            System.Collections.IEnumerator enumerator = default;
            System.Xml.XmlNode connectionNode = default;
            RoyalDocumentLibrary.RoyalConnection connection = default;
            // Per-node values live outside the loop so the catch can record them; they aren't
            // reset between nodes, so a record may show values left from an earlier node.
            string protocol = default, userName = default, domain = default, fullUserName = default, connectionPassword = default;
            RoyalDocumentLibrary.RoyalRDSConnection rdsConnection = default;
            string firstSetting = default, secondSetting = default, displaySetting = default, lastSetting = default;
            int intValue = default;
            bool boolValue = default;
            int firstNumber = default, secondNumber = default;
            RoyalDocumentLibrary.RoyalVNCConnection vncConnection = default;
            bool vncOption = default;
            RoyalDocumentLibrary.RoyalSSHConnection sshConnection = default;
            System.IDisposable disposable = default;
            try
            {
                if (parentFolder == null)
                {
                    return;
                }

                // Connection nodes are selected with their own resource query; unlike
                // ImportFolders, the null check on parentFolder runs first.
                System.Xml.XmlNodeList connectionNodes = global::FunctionDesignerClientLayout.IncreaseReference(parentNode, StringResourceTable.GetString(2351));
                store = global::NodeTypeClientLayout.IncreaseReference(parentFolder);
                enumerator = global::AddinConverterClientLayout.IncreaseReference(connectionNodes);
                try
                {
                    while (global::XmlFileLoaderClientLayout.IncreaseReference(enumerator))
                    {
                        connectionNode = global::SolutionInfoDeploymentOptions.IncreaseReference(global::PcitureProviderClientLayout.IncreaseReference(enumerator));
                        // connection starts every node at the same static value; a branch that
                        // creates nothing leaves it there for the null check further down.
                        connection = global::ViewTableDeploymentOptions.reason;
                        // protocol is read by a direct lookup rather than GetAttribute, and every
                        // protocol comparison below uses the same equality helper.
                        protocol = global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(connectionNode), StringResourceTable.GetString(2400)));
                        if (global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(2417)))
                        {
                            connection = CreateConnection(store, parentFolder, StringResourceTable.GetString(2424));
                            rdsConnection = global::DiskTokenDeploymentOptions.IncreaseReference(connection);
                            // Numeric settings follow one pattern: the connection's current value
                            // becomes the default text, GetAttribute returns the attribute or that
                            // default, and the text is parsed back, so a node without the
                            // attribute keeps the value the new connection already had.
                            intValue = global::ComponentEditorClientLayout.IncreaseReference(rdsConnection);
                            global::PluginScopeClientLayout.IncreaseReference(rdsConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            // Boolean settings use the same pattern: the current value becomes the
                            // default text and two helpers turn the result back into a bool.
                            boolValue = global::DomainServiceClientLayout.IncreaseReference(rdsConnection);
                            global::ConditionCollectionClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2461), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            global::MemoryFactoryClientLayout.IncreaseReference(rdsConnection, GetAttribute(connectionNode, StringResourceTable.GetString(2494), global::DockingPaneConverterClientLayout.IncreaseReference(rdsConnection)));
                            // Enumerated settings default to an empty string, which matches none
                            // of the resource texts, so a missing attribute or any unlisted text
                            // leaves the property untouched; here three texts map to three
                            // ReadInt32 values.
                            firstSetting = GetAttribute(connectionNode, StringResourceTable.GetString(2515), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, StringResourceTable.GetString(2560)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(744));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, StringResourceTable.GetString(2573)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(748));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, StringResourceTable.GetString(2598)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(752));
                            }

                            // Same mapping with four texts for another property.
                            secondSetting = GetAttribute(connectionNode, StringResourceTable.GetString(2631), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, StringResourceTable.GetString(2644)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(756));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, StringResourceTable.GetString(2663)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(760));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, StringResourceTable.GetString(2686)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(764));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, StringResourceTable.GetString(2709)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(768));
                            }

                            // Five display properties are set to ReadInt32 values regardless of
                            // the node; the display attribute read next may then change some of
                            // them, so this order must stay.
                            global::StoreEventArgsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(772));
                            global::PackageResolverClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(776));
                            global::PcitureTokenClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(780));
                            global::FormSettingsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(784) != 0);
                            global::BookmarkServiceClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(788) != 0);
                            displaySetting = GetAttribute(connectionNode, StringResourceTable.GetString(2732), "");
                            // One display text flips the flag set just above; another overwrites
                            // the first of the five values.
                            if (global::MenuInvokerClientLayout.IncreaseReference(displaySetting, StringResourceTable.GetString(2753)))
                            {
                                global::FormSettingsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(792) != 0);
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(displaySetting, StringResourceTable.GetString(2772)))
                            {
                                global::StoreEventArgsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(796));
                            }

                            // When the display text contains a resource marker, the marker is
                            // removed and the rest is split on a resource separator; the elements
                            // at two ReadInt32 indices are parsed into firstNumber and
                            // secondNumber, which start from ReadInt32 values. The pair then
                            // overwrites two of the five values, secondNumber going to the
                            // property set third and firstNumber to the one set second.
                            if (global::ActivityTokenClientLayout.IncreaseReference(displaySetting, StringResourceTable.GetString(2793)))
                            {
                                displaySetting = global::GroupSetClientLayout.IncreaseReference(displaySetting, StringResourceTable.GetString(2793), string.Empty);
                                firstNumber = global::PcitureOptionsClientLayout.ReadInt32(800);
                                bool parsed = global::PluginCollectionClientLayout.IncreaseReference(global::IconResolverClientLayout.IncreaseReference(displaySetting, global::PaneTokenClientLayout.IncreaseReference(StringResourceTable.GetString(2800)))[global::PcitureOptionsClientLayout.ReadInt32(804)], ref firstNumber);
                                secondNumber = global::PcitureOptionsClientLayout.ReadInt32(808);
                                global::PluginCollectionClientLayout.IncreaseReference(global::IconResolverClientLayout.IncreaseReference(displaySetting, global::PaneTokenClientLayout.IncreaseReference(StringResourceTable.GetString(2800)))[global::PcitureOptionsClientLayout.ReadInt32(812)], ref secondNumber);
                                global::PcitureTokenClientLayout.IncreaseReference(rdsConnection, secondNumber);
                                global::PackageResolverClientLayout.IncreaseReference(rdsConnection, firstNumber);
                            }

                            // Eight more flags, each read with the boolean default pattern, so
                            // every missing attribute keeps the connection's own value.
                            boolValue = global::PageInvokerClientLayout.IncreaseReference(rdsConnection);
                            global::PaneLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2803), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ProjectTokenClientLayout.IncreaseReference(rdsConnection);
                            global::BookmarkClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2828), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::OutlineFactoryClientLayout.IncreaseReference(rdsConnection);
                            global::DialogLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2861), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ConditionOptionsClientLayout.IncreaseReference(rdsConnection);
                            global::IconClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2888), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ClientClientLayout.IncreaseReference(rdsConnection);
                            global::PaneSerializerClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2913), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ClientEventArgsClientLayout.IncreaseReference(rdsConnection);
                            global::ProcessLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2950), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ContextServiceClientLayout.IncreaseReference(rdsConnection);
                            global::FormTokenClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(2983), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ContextSetClientLayout.IncreaseReference(rdsConnection);
                            global::FormStreamClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(3010), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            // Last enumerated setting: three texts, three ReadInt32 values,
                            // anything else left as it is.
                            lastSetting = GetAttribute(connectionNode, StringResourceTable.GetString(3047), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, StringResourceTable.GetString(3074)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(816));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, StringResourceTable.GetString(3113)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(820));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, StringResourceTable.GetString(3156)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.ReadInt32(824));
                            }
                        }
                        else if (global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3175)))
                        {
                            // Second protocol: the port uses the numeric pattern, and one text
                            // property comes from the same attribute name the other branches use,
                            // defaulting to the current value.
                            connection = CreateConnection(store, parentFolder, StringResourceTable.GetString(3182));
                            vncConnection = global::ResourceResolverDeploymentOptions.IncreaseReference(connection);
                            intValue = global::TextFileQueueClientLayout.IncreaseReference(vncConnection);
                            global::FunctionInvokerClientLayout.IncreaseReference(vncConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            global::DriveSiteClientLayout.IncreaseReference(vncConnection, GetAttribute(connectionNode, StringResourceTable.GetString(2494), global::FileTreeClientLayout.IncreaseReference(vncConnection)));
                            // This flag is true only when the attribute equals a resource string;
                            // a missing attribute gives the empty default and so false.
                            global::RegistryStreamClientLayout.IncreaseReference(vncConnection, global::MenuInvokerClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(3219), ""), StringResourceTable.GetString(3238)));
                            boolValue = global::PartitionDictionaryClientLayout.IncreaseReference(vncConnection);
                            // vncOption both sets a flag and picks a value: true writes a
                            // ReadInt32 value, false writes back the connection's current value,
                            // leaving it unchanged.
                            vncOption = global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(3253), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue))));
                            global::PcitureStreamClientLayout.IncreaseReference(vncConnection, vncOption);
                            global::AssemblyHelperClientLayout.IncreaseReference(vncConnection, vncOption ? global::PcitureOptionsClientLayout.ReadInt32(828) : global::ServerConverterClientLayout.IncreaseReference(vncConnection));
                        }
                        else if (global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3276)) || (global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3285)) || global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3294))))
                        {
                            // Three protocol texts share this branch; only the third changes which
                            // pair of resource strings is set next.
                            connection = CreateConnection(store, parentFolder, StringResourceTable.GetString(3307));
                            sshConnection = global::DeviceTableDeploymentOptions.IncreaseReference(connection);
                            // The third protocol text is passed on as the second string of its own
                            // pair; the other two protocols share one fixed pair.
                            if (global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3294)))
                            {
                                global::DirectoryClientLayout.IncreaseReference(sshConnection, StringResourceTable.GetString(3344), StringResourceTable.GetString(3294));
                            }
                            else
                            {
                                global::DirectoryClientLayout.IncreaseReference(sshConnection, StringResourceTable.GetString(3357), StringResourceTable.GetString(3364));
                            }

                            // Port and the shared text attribute, read as in the other branches.
                            intValue = global::NetworkQueueClientLayout.IncreaseReference(sshConnection);
                            global::WindowSerializerClientLayout.IncreaseReference(sshConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, StringResourceTable.GetString(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            global::PaneTableClientLayout.IncreaseReference(sshConnection, GetAttribute(connectionNode, StringResourceTable.GetString(2494), global::ServerClientLayout.IncreaseReference(sshConnection)));
                        }
                        else if (!global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3371)))
                        {
                            // Reached for every protocol but the one tested just above, which
                            // creates nothing and falls to the null check; here only two texts
                            // create a generic connection and any other protocol is skipped with
                            // continue.
                            if (!global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3378)) && !global::MenuInvokerClientLayout.IncreaseReference(protocol, StringResourceTable.GetString(3387)))
                            {
                                continue;
                            }

                            connection = CreateConnection(store, parentFolder, StringResourceTable.GetString(3398));
                        }

                        // Keeps the common block away from nodes whose branch created nothing.
                        if (connection == null)
                        {
                            continue;
                        }

                        // Four text properties, each defaulting to the connection's current value
                        // so missing attributes keep what creation set; the name attribute is the
                        // one ImportFolders uses.
                        global::ProcessServiceClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, StringResourceTable.GetString(291), global::ViewScopeClientLayout.IncreaseReference(connection)));
                        global::LineSiteClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, StringResourceTable.GetString(3435), global::MemoryOptionsClientLayout.IncreaseReference(connection)));
                        global::DeviceSiteClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, StringResourceTable.GetString(2340), global::PcitureClientLayout.IncreaseReference(connection)));
                        global::PartitionInfoClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, StringResourceTable.GetString(3452), global::StubTableClientLayout.IncreaseReference(connection)));
                        // Two values set without reading the node: one from an argument-free
                        // helper, one derived from the store.
                        global::StreamEventArgsClientLayout.IncreaseReference(connection, global::PathStreamClientLayout.IncreaseReference());
                        global::FunctionAttributeClientLayout.IncreaseReference(connection, global::GroupCollectionClientLayout.IncreaseReference(store));
                        // User name and domain default to empty; only a non-empty domain makes
                        // fullUserName the result of a resource format given the domain first and
                        // the user second, otherwise it stays the bare user name.
                        userName = GetAttribute(connectionNode, StringResourceTable.GetString(3471), string.Empty);
                        domain = GetAttribute(connectionNode, StringResourceTable.GetString(3488), string.Empty);
                        fullUserName = userName;
                        if (!global::FormScopeClientLayout.IncreaseReference(domain))
                        {
                            fullUserName = global::TextFileLoaderClientLayout.IncreaseReference(StringResourceTable.GetString(3501), domain, userName);
                        }

                        // A stored password is decrypted with the shared password unless it is
                        // empty or the argument-free check returns true; when decryption fails
                        // Decrypt hands back the stored text, which is then saved as the password.
                        connectionPassword = GetAttribute(connectionNode, StringResourceTable.GetString(875), "");
                        if (!global::FormScopeClientLayout.IncreaseReference(connectionPassword))
                        {
                            if (!global::ConnectionTypeClientLayout.IncreaseReference())
                            {
                                connectionPassword = Decrypt(connectionPassword, mRemoteImportManager.password);
                            }
                        }

                        // Two flags and a number from ReadInt32, then the combined user name and
                        // the password, are set last for every created connection.
                        global::XmlFileManagerClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.ReadInt32(832) != 0);
                        global::DiskSetClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.ReadInt32(836) != 0);
                        global::OptionsListClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.ReadInt32(840));
                        global::DirectoryHelperClientLayout.IncreaseReference(connection, fullUserName);
                        global::ToolboxQueueClientLayout.IncreaseReference(connection, connectionPassword);
                    }
                }
                finally
                {
                    disposable = global::MethodDeploymentOptions.IncreaseReference(enumerator);
                    if (disposable != null)
                    {
                        global::ToolbarCollectionClientLayout.IncreaseReference(disposable);
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds the diagnostic record by hand: an object array sized by ReadInt32, each
                // local placed at a ReadInt32 index, then passed to AddState like the argument
                // lists in the other methods.
                object[] values = global::AssistantServiceDeploymentOptions.IncreaseReference(global::PcitureOptionsClientLayout.ReadInt32(844));
                values[global::PcitureOptionsClientLayout.ReadInt32(848)] = parentNode;
                values[global::PcitureOptionsClientLayout.ReadInt32(852)] = parentFolder;
                values[global::PcitureOptionsClientLayout.ReadInt32(856)] = store;
                values[global::PcitureOptionsClientLayout.ReadInt32(860)] = enumerator;
                values[global::PcitureOptionsClientLayout.ReadInt32(864)] = connectionNode;
                values[global::PcitureOptionsClientLayout.ReadInt32(868)] = connection;
                values[global::PcitureOptionsClientLayout.ReadInt32(872)] = protocol;
                values[global::PcitureOptionsClientLayout.ReadInt32(876)] = userName;
                values[global::PcitureOptionsClientLayout.ReadInt32(880)] = domain;
                values[global::PcitureOptionsClientLayout.ReadInt32(884)] = fullUserName;
                values[global::PcitureOptionsClientLayout.ReadInt32(888)] = connectionPassword;
                values[global::PcitureOptionsClientLayout.ReadInt32(892)] = rdsConnection;
                values[global::PcitureOptionsClientLayout.ReadInt32(896)] = firstSetting;
                values[global::PcitureOptionsClientLayout.ReadInt32(900)] = secondSetting;
                values[global::PcitureOptionsClientLayout.ReadInt32(904)] = displaySetting;
                values[global::PcitureOptionsClientLayout.ReadInt32(908)] = lastSetting;
                values[global::PcitureOptionsClientLayout.ReadInt32(912)] = intValue;
                values[global::PcitureOptionsClientLayout.ReadInt32(916)] = boolValue;
                values[global::PcitureOptionsClientLayout.ReadInt32(920)] = firstNumber;
                values[global::PcitureOptionsClientLayout.ReadInt32(924)] = secondNumber;
                values[global::PcitureOptionsClientLayout.ReadInt32(928)] = vncConnection;
                values[global::PcitureOptionsClientLayout.ReadInt32(932)] = vncOption;
                values[global::PcitureOptionsClientLayout.ReadInt32(936)] = sshConnection;
                values[global::PcitureOptionsClientLayout.ReadInt32(940)] = disposable;
                global::ComponentTypeClientLayout.AddState(ex, values);
                throw;
            }
        }

        /// <summary>
        /// Creates an object of objectType in store, casts it to a connection and attaches it under
        /// folder with an empty Guid and two ReadInt32 flags before returning it, so each branch's
        /// connection is already in the tree when its properties are set.
        /// </summary>
        private static RoyalDocumentLibrary.RoyalConnection CreateConnection(RoyalDocumentLibrary.RoyalStore store, RoyalDocumentLibrary.RoyalFolder folder, string objectType)
        {
            RoyalDocumentLibrary.RoyalConnection connection = default;
            try
            {
                connection = global::SymbolListDeploymentOptions.IncreaseReference(global::ClientManagerClientLayout.IncreaseReference(store, objectType, global::PcitureOptionsClientLayout.ReadInt32(944) != 0));
                global::TreeNodeLoaderClientLayout.IncreaseReference(folder, connection, System.Guid.Empty, global::PcitureOptionsClientLayout.ReadInt32(948) != 0, global::PcitureOptionsClientLayout.ReadInt32(952) != 0);
                return connection;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, store, folder, objectType, connection);
                throw;
            }
        }

        /// <summary>
        /// Returns the named value from node, or defaultValue when the lookup gives null or throws;
        /// the inner catch swallows every exception, so a failed lookup never stops the import. A
        /// value that is present but empty comes back as the empty string, not the default, because
        /// only null falls back.
        /// </summary>
        private static string GetAttribute(System.Xml.XmlNode node, string name, string defaultValue = "")
        {
            string value = default, result = default;
            try
            {
                try
                {
                    value = global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(node), name));
                    if (value != null)
                    {
                        result = value;
                        return result;
                    }
                }
                catch (Exception)
                {
                }

                return defaultValue;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.AddState(ex, node, name, defaultValue, value, result);
                throw;
            }
        }
    }
}
