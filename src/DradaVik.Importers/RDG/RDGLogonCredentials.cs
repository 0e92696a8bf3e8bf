/*
 * Holds one set of RDG logon details: profile name and scope, user name, domain, password and an
 * inherit flag. The constructor sets every string to empty and Inherit to false, so a new instance
 * has no null members until a setter assigns one.
 */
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

		/// <summary>
		/// This class never reads the flag itself, so whatever inheriting means is up to the code
		/// that consumes this object.
		/// </summary>
		public bool Inherit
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

		public string ProfileName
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

		public string Scope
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

		public string UserName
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

		public string Domain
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

		public string Password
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
