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

        private static string password;

        private static bool skipPasswords;

        public static event System.EventHandler<RoyalDocumentLibrary.RoyalEventArgs> PasswordRequired = delegate { };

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
                    global::ComponentTypeClientLayout.ExitToolbox(ex);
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
                    global::ComponentTypeClientLayout.IncreaseReference(ex, value);
                    throw;
                }
            }
        }

        public static RoyalDocumentLibrary.RoyalFolder Import(string filename, RoyalDocumentLibrary.RoyalStore store, RoyalDocumentLibrary.RoyalFolder targetFolder)
        {
            System.Xml.XmlDocument document = default;
            System.Version version = default;
            RoyalDocumentLibrary.RoyalDocument royalDocument = default;
            string protectedValue = default;
            RoyalDocumentLibrary.RoyalFolder result = default;
            try
            {
                password = global::EmulatorLoaderClientLayout.IncreaseReference(2056);
                global::PartitionTokenClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(636) != 0);
                document = global::PartitionHelperClientLayout.IncreaseReference();
                global::DatabaseServiceClientLayout.IncreaseReference(document, filename);
                if (global::AssistantHelperClientLayout.IncreaseReference(global::AssemblyScopeClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), global::EmulatorLoaderClientLayout.IncreaseReference(2065)))
                {
                    throw global::DriveEditorClientLayout.IncreaseReference(global::EmulatorLoaderClientLayout.IncreaseReference(2088));
                }

                version = global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(640), global::PcitureOptionsClientLayout.IncreaseReference(644));
                if (global::ServerEditorClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document), global::EmulatorLoaderClientLayout.IncreaseReference(2183)))
                {
                    version = global::OutlineOptionsClientLayout.IncreaseReference(global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), global::EmulatorLoaderClientLayout.IncreaseReference(2183))));
                }

                if (global::QueueTokenClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(648), global::PcitureOptionsClientLayout.IncreaseReference(652)))
                    && global::AssemblyListClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(656), global::PcitureOptionsClientLayout.IncreaseReference(660))))
                {
                    protectedValue = global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document)), global::EmulatorLoaderClientLayout.IncreaseReference(2206)));
                    if (!RequestPassword(filename, protectedValue, ref password))
                    {
                        document = global::CommandResolverDeploymentOptions.reason;
                        return global::PageInfoDeploymentOptions.reason;
                    }
                }
                else if (global::WindowTokenClientLayout.IncreaseReference(version, global::DomainLayoutClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(664), global::PcitureOptionsClientLayout.IncreaseReference(668))))
                {
                    global::PartitionTokenClientLayout.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(672) != 0);
                }

                royalDocument = global::BuilderDeploymentOptions.reason;
                try
                {
                    if (targetFolder == null)
                    {
                        targetFolder = global::VectorClientLayout.IncreaseReference(store, global::PcitureOptionsClientLayout.IncreaseReference(676) != 0, global::PcitureOptionsClientLayout.IncreaseReference(680) != 0, global::PcitureOptionsClientLayout.IncreaseReference(684) != 0);
                        global::ProcessServiceClientLayout.IncreaseReference(targetFolder, global::QueueSiteClientLayout.IncreaseReference(global::NodeScopeClientLayout.IncreaseReference(document), global::EmulatorLoaderClientLayout.IncreaseReference(291)));
                        royalDocument = global::ComponentSiteDeploymentOptions.IncreaseReference(targetFolder);
                    }

                    ImportFolders(global::NodeScopeClientLayout.IncreaseReference(document), targetFolder);
                    ImportConnections(global::NodeScopeClientLayout.IncreaseReference(document), targetFolder);
                    if (!global::ConditionServiceClientLayout.IncreaseReference(password, global::EmulatorLoaderClientLayout.IncreaseReference(2056)) && royalDocument != null)
                    {
                        global::PartitionAttributeClientLayout.IncreaseReference(royalDocument, password);
                        global::RegistryInfoClientLayout.IncreaseReference(royalDocument);
                    }

                    result = targetFolder;
                }
                catch (Exception)
                {
                    if (royalDocument != null)
                    {
                        global::PageDesignerClientLayout.IncreaseReference(store, royalDocument, global::PcitureOptionsClientLayout.IncreaseReference(688) != 0);
                    }

                    throw;
                }

                return result;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.BatchBuildTemplate(ex, filename, store, targetFolder, document, version, royalDocument, protectedValue, result);
                throw;
            }
        }

        public static RoyalDocumentLibrary.RoyalDocument Import(string filename, RoyalDocumentLibrary.RoyalStore store)
        {
            try
            {
                return global::ComponentSiteDeploymentOptions.IncreaseReference(global::ConnectionScopeClientLayout.IncreaseReference(filename, store, global::PageInfoDeploymentOptions.reason));
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.QuoteAspect(ex, filename, store);
                throw;
            }
        }

        private static bool RequestPassword(string fileName, string protectedValue, ref string currentPassword)
        {
            string decrypted = default;
            RoyalDocumentLibrary.RoyalEventArgs eventArgs = default;
            try
            {
                while (true)
                {
                    decrypted = Decrypt(protectedValue, currentPassword);
                    if (global::MenuInvokerClientLayout.IncreaseReference(decrypted, global::EmulatorLoaderClientLayout.IncreaseReference(2225)) || global::MenuInvokerClientLayout.IncreaseReference(decrypted, global::EmulatorLoaderClientLayout.IncreaseReference(2262)))
                    {
                        return global::PcitureOptionsClientLayout.IncreaseReference(692) != 0;
                    }

                    RoyalDocumentLibrary.RoyalEventArgs args = global::ActionAttributeClientLayout.IncreaseReference(global::ContextOptionsDeploymentOptions.reason);
                    global::ResourceAttributeClientLayout.IncreaseReference(args, fileName);
                    eventArgs = args;
                    global::MenuSettingsClientLayout.IncreaseReference(PasswordRequired, null, eventArgs);
                    if (global::FormScopeClientLayout.IncreaseReference(global::DriveStreamClientLayout.IncreaseReference(eventArgs)))
                    {
                        return global::PcitureOptionsClientLayout.IncreaseReference(696) != 0;
                    }

                    currentPassword = global::DriveStreamClientLayout.IncreaseReference(eventArgs);
                }
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.FormatDirectory(ex, fileName, protectedValue, currentPassword, decrypted, eventArgs);
                throw;
            }
        }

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
                if (global::FormScopeClientLayout.IncreaseReference(cipherText) || global::FormScopeClientLayout.IncreaseReference(key))
                {
                    return cipherText;
                }

                try
                {
                    rijndael = global::MemoryClientLayout.IncreaseReference();
                    System.Security.Cryptography.MD5CryptoServiceProvider md5 = global::ContextSiteClientLayout.IncreaseReference();
                    keyBytes = global::AddinTreeClientLayout.IncreaseReference(md5, global::TemplateTokenClientLayout.IncreaseReference(global::ToolboxAttributeClientLayout.IncreaseReference(), key));
                    global::StubManagerClientLayout.IncreaseReference(md5);
                    System.IO.MemoryStream stream = global::OptionsCollectionClientLayout.IncreaseReference(global::WindowSetClientLayout.IncreaseReference(cipherText));
                    iv = global::AddinSerializerDeploymentOptions.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(700));
                    int ivLength = global::VectorEventArgsClientLayout.IncreaseReference(stream, iv, global::PcitureOptionsClientLayout.IncreaseReference(704), global::PcitureOptionsClientLayout.IncreaseReference(708));
                    global::ServerTreeClientLayout.IncreaseReference(rijndael, iv);
                    global::EmulatorListClientLayout.IncreaseReference(rijndael, keyBytes);
                    cryptoStream = global::LineDesignerClientLayout.IncreaseReference(stream, global::BookmarkFactoryClientLayout.IncreaseReference(rijndael), (System.Security.Cryptography.CryptoStreamMode)global::PcitureOptionsClientLayout.IncreaseReference(712));
                    plainBytes = global::AddinSerializerDeploymentOptions.IncreaseReference((int)(global::ClientHelperClientLayout.IncreaseReference(stream) - global::PcitureOptionsClientLayout.IncreaseReference(716) + global::PcitureOptionsClientLayout.IncreaseReference(720)));
                    length = global::VectorEventArgsClientLayout.IncreaseReference(cryptoStream, plainBytes, global::PcitureOptionsClientLayout.IncreaseReference(724), (int)global::TextFileStreamDeploymentOptions.IncreaseReference(plainBytes));
                    global::PcitureScopeClientLayout.IncreaseReference(cryptoStream);
                    global::VectorAttributeClientLayout.IncreaseReference(rijndael);
                    result = global::EditorStreamClientLayout.IncreaseReference(global::ToolboxAttributeClientLayout.IncreaseReference(), plainBytes, global::PcitureOptionsClientLayout.IncreaseReference(728), length);
                    return result;
                }
                catch (Exception)
                {
                }

                return cipherText;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.QuoteAspect(ex, cipherText, key, rijndael, keyBytes, iv, cryptoStream, plainBytes, length, result);
                throw;
            }
        }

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
                folderNodes = global::FunctionDesignerClientLayout.IncreaseReference(parentNode, global::EmulatorLoaderClientLayout.IncreaseReference(2293));
                if (parentFolder == null)
                {
                    return;
                }

                store = global::NodeTypeClientLayout.IncreaseReference(parentFolder);
                enumerator = global::AddinConverterClientLayout.IncreaseReference(folderNodes);
                try
                {
                    while (global::XmlFileLoaderClientLayout.IncreaseReference(enumerator))
                    {
                        folderNode = global::SolutionInfoDeploymentOptions.IncreaseReference(global::PcitureProviderClientLayout.IncreaseReference(enumerator));
                        folder = global::IconLayoutDeploymentOptions.IncreaseReference(global::ClientManagerClientLayout.IncreaseReference(store, global::EmulatorLoaderClientLayout.IncreaseReference(268), global::PcitureOptionsClientLayout.IncreaseReference(732) != 0));
                        global::ProcessServiceClientLayout.IncreaseReference(folder, global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(folderNode), global::EmulatorLoaderClientLayout.IncreaseReference(291))));
                        global::DeviceSiteClientLayout.IncreaseReference(folder, global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(folderNode), global::EmulatorLoaderClientLayout.IncreaseReference(2340))));
                        global::TreeNodeLoaderClientLayout.IncreaseReference(parentFolder, folder, System.Guid.Empty, global::PcitureOptionsClientLayout.IncreaseReference(736) != 0, global::PcitureOptionsClientLayout.IncreaseReference(740) != 0);
                        ImportFolders(folderNode, folder);
                        ImportConnections(folderNode, folder);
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
                global::ComponentTypeClientLayout.BatchBuildTemplate(ex, parentNode, parentFolder, folderNodes, store, enumerator, folderNode, folder, disposable);
                throw;
            }
        }

        private static void ImportConnections(System.Xml.XmlNode parentNode, RoyalDocumentLibrary.RoyalFolder parentFolder)
        {
            RoyalDocumentLibrary.RoyalStore store = default;
            System.Collections.IEnumerator enumerator = default;
            System.Xml.XmlNode connectionNode = default;
            RoyalDocumentLibrary.RoyalConnection connection = default;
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

                System.Xml.XmlNodeList connectionNodes = global::FunctionDesignerClientLayout.IncreaseReference(parentNode, global::EmulatorLoaderClientLayout.IncreaseReference(2351));
                store = global::NodeTypeClientLayout.IncreaseReference(parentFolder);
                enumerator = global::AddinConverterClientLayout.IncreaseReference(connectionNodes);
                try
                {
                    while (global::XmlFileLoaderClientLayout.IncreaseReference(enumerator))
                    {
                        connectionNode = global::SolutionInfoDeploymentOptions.IncreaseReference(global::PcitureProviderClientLayout.IncreaseReference(enumerator));
                        connection = global::ViewTableDeploymentOptions.reason;
                        protocol = global::EmulatorTableClientLayout.IncreaseReference(global::CommandSerializerClientLayout.IncreaseReference(global::ConnectionSetClientLayout.IncreaseReference(connectionNode), global::EmulatorLoaderClientLayout.IncreaseReference(2400)));
                        if (global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(2417)))
                        {
                            connection = CreateConnection(store, parentFolder, global::EmulatorLoaderClientLayout.IncreaseReference(2424));
                            rdsConnection = global::DiskTokenDeploymentOptions.IncreaseReference(connection);
                            intValue = global::ComponentEditorClientLayout.IncreaseReference(rdsConnection);
                            global::PluginScopeClientLayout.IncreaseReference(rdsConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            boolValue = global::DomainServiceClientLayout.IncreaseReference(rdsConnection);
                            global::ConditionCollectionClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2461), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            global::MemoryFactoryClientLayout.IncreaseReference(rdsConnection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2494), global::DockingPaneConverterClientLayout.IncreaseReference(rdsConnection)));
                            firstSetting = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2515), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2560)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(744));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2573)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(748));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(firstSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2598)))
                            {
                                global::DomainSetClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(752));
                            }

                            secondSetting = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2631), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2644)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(756));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2663)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(760));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2686)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(764));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(secondSetting, global::EmulatorLoaderClientLayout.IncreaseReference(2709)))
                            {
                                global::DriveOptionsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(768));
                            }

                            global::StoreEventArgsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(772));
                            global::PackageResolverClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(776));
                            global::PcitureTokenClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(780));
                            global::FormSettingsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(784) != 0);
                            global::BookmarkServiceClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(788) != 0);
                            displaySetting = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2732), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(displaySetting, global::EmulatorLoaderClientLayout.IncreaseReference(2753)))
                            {
                                global::FormSettingsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(792) != 0);
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(displaySetting, global::EmulatorLoaderClientLayout.IncreaseReference(2772)))
                            {
                                global::StoreEventArgsClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(796));
                            }

                            if (global::ActivityTokenClientLayout.IncreaseReference(displaySetting, global::EmulatorLoaderClientLayout.IncreaseReference(2793)))
                            {
                                displaySetting = global::GroupSetClientLayout.IncreaseReference(displaySetting, global::EmulatorLoaderClientLayout.IncreaseReference(2793), string.Empty);
                                firstNumber = global::PcitureOptionsClientLayout.IncreaseReference(800);
                                bool parsed = global::PluginCollectionClientLayout.IncreaseReference(global::IconResolverClientLayout.IncreaseReference(displaySetting, global::PaneTokenClientLayout.IncreaseReference(global::EmulatorLoaderClientLayout.IncreaseReference(2800)))[global::PcitureOptionsClientLayout.IncreaseReference(804)], ref firstNumber);
                                secondNumber = global::PcitureOptionsClientLayout.IncreaseReference(808);
                                global::PluginCollectionClientLayout.IncreaseReference(global::IconResolverClientLayout.IncreaseReference(displaySetting, global::PaneTokenClientLayout.IncreaseReference(global::EmulatorLoaderClientLayout.IncreaseReference(2800)))[global::PcitureOptionsClientLayout.IncreaseReference(812)], ref secondNumber);
                                global::PcitureTokenClientLayout.IncreaseReference(rdsConnection, secondNumber);
                                global::PackageResolverClientLayout.IncreaseReference(rdsConnection, firstNumber);
                            }

                            boolValue = global::PageInvokerClientLayout.IncreaseReference(rdsConnection);
                            global::PaneLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2803), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ProjectTokenClientLayout.IncreaseReference(rdsConnection);
                            global::BookmarkClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2828), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::OutlineFactoryClientLayout.IncreaseReference(rdsConnection);
                            global::DialogLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2861), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ConditionOptionsClientLayout.IncreaseReference(rdsConnection);
                            global::IconClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2888), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ClientClientLayout.IncreaseReference(rdsConnection);
                            global::PaneSerializerClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2913), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ClientEventArgsClientLayout.IncreaseReference(rdsConnection);
                            global::ProcessLoaderClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2950), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ContextServiceClientLayout.IncreaseReference(rdsConnection);
                            global::FormTokenClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2983), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            boolValue = global::ContextSetClientLayout.IncreaseReference(rdsConnection);
                            global::FormStreamClientLayout.IncreaseReference(rdsConnection, global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3010), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue)))));
                            lastSetting = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3047), "");
                            if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, global::EmulatorLoaderClientLayout.IncreaseReference(3074)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(816));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, global::EmulatorLoaderClientLayout.IncreaseReference(3113)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(820));
                            }
                            else if (global::MenuInvokerClientLayout.IncreaseReference(lastSetting, global::EmulatorLoaderClientLayout.IncreaseReference(3156)))
                            {
                                global::SymbolQueueClientLayout.IncreaseReference(rdsConnection, global::PcitureOptionsClientLayout.IncreaseReference(824));
                            }
                        }
                        else if (global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3175)))
                        {
                            connection = CreateConnection(store, parentFolder, global::EmulatorLoaderClientLayout.IncreaseReference(3182));
                            vncConnection = global::ResourceResolverDeploymentOptions.IncreaseReference(connection);
                            intValue = global::TextFileQueueClientLayout.IncreaseReference(vncConnection);
                            global::FunctionInvokerClientLayout.IncreaseReference(vncConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            global::DriveSiteClientLayout.IncreaseReference(vncConnection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2494), global::FileTreeClientLayout.IncreaseReference(vncConnection)));
                            global::RegistryStreamClientLayout.IncreaseReference(vncConnection, global::MenuInvokerClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3219), ""), global::EmulatorLoaderClientLayout.IncreaseReference(3238)));
                            boolValue = global::PartitionDictionaryClientLayout.IncreaseReference(vncConnection);
                            vncOption = global::BitmapContextClientLayout.IncreaseReference(global::IconSettingsClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3253), global::ConnectionLoaderClientLayout.IncreaseReference(ref boolValue))));
                            global::PcitureStreamClientLayout.IncreaseReference(vncConnection, vncOption);
                            global::AssemblyHelperClientLayout.IncreaseReference(vncConnection, vncOption ? global::PcitureOptionsClientLayout.IncreaseReference(828) : global::ServerConverterClientLayout.IncreaseReference(vncConnection));
                        }
                        else if (global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3276)) || (global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3285)) || global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3294))))
                        {
                            connection = CreateConnection(store, parentFolder, global::EmulatorLoaderClientLayout.IncreaseReference(3307));
                            sshConnection = global::DeviceTableDeploymentOptions.IncreaseReference(connection);
                            if (global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3294)))
                            {
                                global::DirectoryClientLayout.IncreaseReference(sshConnection, global::EmulatorLoaderClientLayout.IncreaseReference(3344), global::EmulatorLoaderClientLayout.IncreaseReference(3294));
                            }
                            else
                            {
                                global::DirectoryClientLayout.IncreaseReference(sshConnection, global::EmulatorLoaderClientLayout.IncreaseReference(3357), global::EmulatorLoaderClientLayout.IncreaseReference(3364));
                            }

                            intValue = global::NetworkQueueClientLayout.IncreaseReference(sshConnection);
                            global::WindowSerializerClientLayout.IncreaseReference(sshConnection, global::ConditionResolverClientLayout.IncreaseReference(GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(1420), global::PartitionProviderClientLayout.IncreaseReference(ref intValue))));
                            global::PaneTableClientLayout.IncreaseReference(sshConnection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2494), global::ServerClientLayout.IncreaseReference(sshConnection)));
                        }
                        else if (!global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3371)))
                        {
                            if (!global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3378)) && !global::MenuInvokerClientLayout.IncreaseReference(protocol, global::EmulatorLoaderClientLayout.IncreaseReference(3387)))
                            {
                                continue;
                            }

                            connection = CreateConnection(store, parentFolder, global::EmulatorLoaderClientLayout.IncreaseReference(3398));
                        }

                        if (connection == null)
                        {
                            continue;
                        }

                        global::ProcessServiceClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(291), global::ViewScopeClientLayout.IncreaseReference(connection)));
                        global::LineSiteClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3435), global::MemoryOptionsClientLayout.IncreaseReference(connection)));
                        global::DeviceSiteClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(2340), global::PcitureClientLayout.IncreaseReference(connection)));
                        global::PartitionInfoClientLayout.IncreaseReference(connection, GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3452), global::StubTableClientLayout.IncreaseReference(connection)));
                        global::StreamEventArgsClientLayout.IncreaseReference(connection, global::PathStreamClientLayout.IncreaseReference());
                        global::FunctionAttributeClientLayout.IncreaseReference(connection, global::GroupCollectionClientLayout.IncreaseReference(store));
                        userName = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3471), string.Empty);
                        domain = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(3488), string.Empty);
                        fullUserName = userName;
                        if (!global::FormScopeClientLayout.IncreaseReference(domain))
                        {
                            fullUserName = global::TextFileLoaderClientLayout.IncreaseReference(global::EmulatorLoaderClientLayout.IncreaseReference(3501), domain, userName);
                        }

                        connectionPassword = GetAttribute(connectionNode, global::EmulatorLoaderClientLayout.IncreaseReference(875), "");
                        if (!global::FormScopeClientLayout.IncreaseReference(connectionPassword))
                        {
                            if (!global::ConnectionTypeClientLayout.IncreaseReference())
                            {
                                connectionPassword = Decrypt(connectionPassword, mRemoteImportManager.password);
                            }
                        }

                        global::XmlFileManagerClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.IncreaseReference(832) != 0);
                        global::DiskSetClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.IncreaseReference(836) != 0);
                        global::OptionsListClientLayout.IncreaseReference(connection, global::PcitureOptionsClientLayout.IncreaseReference(840));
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
                object[] values = global::AssistantServiceDeploymentOptions.IncreaseReference(global::PcitureOptionsClientLayout.IncreaseReference(844));
                values[global::PcitureOptionsClientLayout.IncreaseReference(848)] = parentNode;
                values[global::PcitureOptionsClientLayout.IncreaseReference(852)] = parentFolder;
                values[global::PcitureOptionsClientLayout.IncreaseReference(856)] = store;
                values[global::PcitureOptionsClientLayout.IncreaseReference(860)] = enumerator;
                values[global::PcitureOptionsClientLayout.IncreaseReference(864)] = connectionNode;
                values[global::PcitureOptionsClientLayout.IncreaseReference(868)] = connection;
                values[global::PcitureOptionsClientLayout.IncreaseReference(872)] = protocol;
                values[global::PcitureOptionsClientLayout.IncreaseReference(876)] = userName;
                values[global::PcitureOptionsClientLayout.IncreaseReference(880)] = domain;
                values[global::PcitureOptionsClientLayout.IncreaseReference(884)] = fullUserName;
                values[global::PcitureOptionsClientLayout.IncreaseReference(888)] = connectionPassword;
                values[global::PcitureOptionsClientLayout.IncreaseReference(892)] = rdsConnection;
                values[global::PcitureOptionsClientLayout.IncreaseReference(896)] = firstSetting;
                values[global::PcitureOptionsClientLayout.IncreaseReference(900)] = secondSetting;
                values[global::PcitureOptionsClientLayout.IncreaseReference(904)] = displaySetting;
                values[global::PcitureOptionsClientLayout.IncreaseReference(908)] = lastSetting;
                values[global::PcitureOptionsClientLayout.IncreaseReference(912)] = intValue;
                values[global::PcitureOptionsClientLayout.IncreaseReference(916)] = boolValue;
                values[global::PcitureOptionsClientLayout.IncreaseReference(920)] = firstNumber;
                values[global::PcitureOptionsClientLayout.IncreaseReference(924)] = secondNumber;
                values[global::PcitureOptionsClientLayout.IncreaseReference(928)] = vncConnection;
                values[global::PcitureOptionsClientLayout.IncreaseReference(932)] = vncOption;
                values[global::PcitureOptionsClientLayout.IncreaseReference(936)] = sshConnection;
                values[global::PcitureOptionsClientLayout.IncreaseReference(940)] = disposable;
                global::ComponentTypeClientLayout.IncreaseReference(ex, values);
                throw;
            }
        }

        private static RoyalDocumentLibrary.RoyalConnection CreateConnection(RoyalDocumentLibrary.RoyalStore store, RoyalDocumentLibrary.RoyalFolder folder, string objectType)
        {
            RoyalDocumentLibrary.RoyalConnection connection = default;
            try
            {
                connection = global::SymbolListDeploymentOptions.IncreaseReference(global::ClientManagerClientLayout.IncreaseReference(store, objectType, global::PcitureOptionsClientLayout.IncreaseReference(944) != 0));
                global::TreeNodeLoaderClientLayout.IncreaseReference(folder, connection, System.Guid.Empty, global::PcitureOptionsClientLayout.IncreaseReference(948) != 0, global::PcitureOptionsClientLayout.IncreaseReference(952) != 0);
                return connection;
            }
            catch (Exception ex)
            {
                global::ComponentTypeClientLayout.Reduce(ex, store, folder, objectType, connection);
                throw;
            }
        }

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
                global::ComponentTypeClientLayout.FormatDirectory(ex, node, name, defaultValue, value, result);
                throw;
            }
        }
    }
}
