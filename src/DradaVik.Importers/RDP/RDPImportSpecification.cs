/*
 * Carries a settable list of strings for an RDP import; the property stores and returns the same
 * list instance without copying it or checking for null.
 */
using System;
using System.Collections.Generic;

namespace DradaVik.Importers.RDP
{
	public class RDPImportSpecification
	{
		private List<string> files;

		public List<string> Files
		{
			get
			{
				try
				{
					return files;
				}
				catch (Exception ex)
				{
					ComponentTypeClientLayout.AddState(ex, this);
					throw;
				}
			}
			set
			{
				try
				{
					files = value;
				}
				catch (Exception ex)
				{
					ComponentTypeClientLayout.AddState(ex, this, value);
					throw;
				}
			}
		}
	}
}
