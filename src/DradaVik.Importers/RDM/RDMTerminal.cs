using System;

namespace DradaVik.Importers.RDM
{
	[Serializable]
	public class RDMTerminal
	{
		private string host;

		private int hostPort;

		/// <summary>
		/// When absent, Host stays null.
		/// </summary>
		[System.Xml.Serialization.XmlElement]
		public string Host
		{
			get
			{
				return host;
			}
			set
			{
				host = value;
			}
		}

		/// <summary>
		/// When the element is absent, XML deserialization leaves this at 0.
		/// </summary>
		[System.Xml.Serialization.XmlElement]
		public int HostPort
		{
			get
			{
				return hostPort;
			}
			set
			{
				hostPort = value;
			}
		}
	}
}
