/*
 * Models an RDG document in memory as one root properties object plus lists of credential
 * profiles, groups and servers. The constructor creates all four empty, so an importer can add to
 * them without null checks.
 */
namespace DradaVik.Importers.RDG
{
	using System.Collections.Generic;

	public class RDGFile 
	{
		private RDGProperties propertiesField;
		private List<RDGLogonCredentials> credentialProfilesField;
		private List<RDGGroup> groupField;
		private List<RDGServer> serverField;

		public RDGFile()
		{
			this.propertiesField = new RDGProperties();
			this.credentialProfilesField = new List<RDGLogonCredentials>();
			this.groupField = new List<RDGGroup>();
			this.serverField = new List<RDGServer>();
		}

		public RDGProperties Properties
		{
			get
			{
				return this.propertiesField;
			}
			set
			{
				this.propertiesField = value;
			}
		}

		/// <summary>
		/// The setter swaps in a whole new list, so references a caller took earlier keep pointing
		/// to the old one.
		/// </summary>
		public List<RDGLogonCredentials> Credentials
		{
			get
			{
				return this.credentialProfilesField;
			}
			set
			{
				this.credentialProfilesField = value;
			}
		}

		public List<RDGGroup> Groups
		{
			get
			{
				return this.groupField;
			}
			set
			{
				this.groupField = value;
			}
		}

		public List<RDGServer> Servers
		{
			get
			{
				return this.serverField;
			}
			set
			{
				this.serverField = value;
			}
		}
	}
}
