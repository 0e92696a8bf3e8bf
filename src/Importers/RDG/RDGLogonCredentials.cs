namespace DradaVik.Importers.RDG 
{
	public class RDGLogonCredentials 
	{
		private bool inheritField;
		private string profileNameField;
		private string profileScopeField;
		private string userNameField;
		private string domainField;
		private string passwordField;

		public RDGLogonCredentials ()
		{
			this.inheritField = false;
			this.profileNameField = string.Empty;
			this.profileScopeField = string.Empty;
			this.userNameField = string.Empty;
			this.domainField = string.Empty;
			this.passwordField = string.Empty;
		}

		public bool inherit
		{
			get
			{
				return this.inheritField;
			}
			set
			{
				this.inheritField = value;
			}
		}

		public string profileName
		{
			get
			{
				return this.profileNameField;
			}
			set
			{
				this.profileNameField = value;
			}
		}

		public string profileScope
		{
			get
			{
				return this.profileScopeField;
			}
			set
			{
				this.profileScopeField = value;
			}
		}

		public string userName
		{
			get
			{
				return this.userNameField;
			}
			set
			{
				this.userNameField = value;
			}
		}

		public string domain
		{
			get
			{
				return this.domainField;
			}
			set
			{
				this.domainField = value;
			}
		}

		public string password
		{
			get
			{
				return this.passwordField;
			}
			set
			{
				this.passwordField = value;
			}
		}
	}

}
