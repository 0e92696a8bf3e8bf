namespace DradaVik.Importers.RDG
{
	public class RDGProperties 
	{
		private string nameField;
		private string commentField;
		
		private RDGLogonCredentials logonCredentialsField;
		private RDGConnectionSettings connectionSettingsField;
		private RDGGatewaySettings gatewaySettingsField;
		private RDGRemoteDesktop remoteDesktopField;
		private RDGLocalResources localResourcesField;
		private RDGSecuritySettings securitySettingsField;

		public RDGProperties() 
		{
			this.nameField = string.Empty;
			this.commentField = string.Empty;
			
			this.logonCredentialsField = new RDGLogonCredentials();
			this.connectionSettingsField = new RDGConnectionSettings();
			this.gatewaySettingsField = new RDGGatewaySettings();
			this.remoteDesktopField = new RDGRemoteDesktop();
			this.localResourcesField = new RDGLocalResources();
			this.securitySettingsField = new RDGSecuritySettings();
		}

		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		public string comment
		{
			get
			{
				return this.commentField;
			}
			set
			{
				this.commentField = value;
			}
		}
		
		public RDGLogonCredentials logonCredentials
		{
			get
			{
				return this.logonCredentialsField;
			}
			set
			{
				this.logonCredentialsField = value;
			}
		}

		public RDGConnectionSettings connectionSettings
		{
			get
			{
				return this.connectionSettingsField;
			}
			set
			{
				this.connectionSettingsField = value;
			}
		}

		public RDGGatewaySettings gatewaySettings
		{
			get
			{
				return this.gatewaySettingsField;
			}
			set
			{
				this.gatewaySettingsField = value;
			}
		}

		public RDGRemoteDesktop remoteDesktop
		{
			get
			{
				return this.remoteDesktopField;
			}
			set
			{
				this.remoteDesktopField = value;
			}
		}

		public RDGLocalResources localResources
		{
			get
			{
				return this.localResourcesField;
			}
			set
			{
				this.localResourcesField = value;
			}
		}

		
		public RDGSecuritySettings securitySettings
		{
			get
			{
				return this.securitySettingsField;
			}
			set
			{
				this.securitySettingsField = value;
			}
		}
	}
}
