// Stand-in for the host application's library (RoyalCommon), which is not available.
// Written from the CSV importer's calls: a delimited-text parser and a §token§ resolver.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RoyalCommon
{
	public class RoyalCSVCell
	{
		public string Value { get; set; }
	}

	public class RoyalCSVRow
	{
		public List<RoyalCSVCell> Cells { get; } = new List<RoyalCSVCell>();

		public bool IsEmpty => Cells.All(cell => string.IsNullOrWhiteSpace(cell.Value));
	}
}

namespace RoyalCommon.Utils
{
	public class RoyalCSVFile
	{
		internal readonly List<RoyalCSVRow> Records = new List<RoyalCSVRow>();

		public bool AllowEmptyValues { get; set; }
		public string CSVFileName { get; set; }
		public bool HasHeaderRow { get; set; }

		// Without a header row the columns are named Column1, Column2, ...
		public RoyalCSVRow ColumnTitles
		{
			get
			{
				if (HasHeaderRow)
				{
					return Records.FirstOrDefault() ?? new RoyalCSVRow();
				}
				var titles = new RoyalCSVRow();
				titles.Cells.AddRange(Enumerable.Range(1, Records.Count == 0 ? 0 : Records.Max(r => r.Cells.Count)).Select(i => new RoyalCSVCell { Value = "Column" + i }));
				return titles;
			}
		}

		public List<RoyalCSVRow> Rows => Records.Skip(HasHeaderRow ? 1 : 0).ToList();
	}

	public class RoyalCSVParser
	{
		public string Delimiter { get; set; } = ",";

		// Splits the text into records and fields; a quoted field may hold the delimiter,
		// line breaks and doubled quotes.
		public RoyalCSVFile ParseText(string text)
		{
			var file = new RoyalCSVFile();
			var row = new RoyalCSVRow();
			var field = new StringBuilder();
			var quoted = false;
			for (var i = 0; i < text.Length; i++)
			{
				var c = text[i];
				if (quoted)
				{
					if (c != '"')
					{
						field.Append(c);
					}
					else if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append(c);
						i++;
					}
					else
					{
						quoted = false;
					}
				}
				else if (c == '"' && field.Length == 0)
				{
					quoted = true;
				}
				else if (string.CompareOrdinal(text, i, Delimiter, 0, Delimiter.Length) == 0)
				{
					row.Cells.Add(new RoyalCSVCell { Value = field.ToString() });
					field.Clear();
					i += Delimiter.Length - 1;
				}
				else if (c == '\r' || c == '\n')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					{
						i++;
					}
					row.Cells.Add(new RoyalCSVCell { Value = field.ToString() });
					file.Records.Add(row);
					row = new RoyalCSVRow();
					field.Clear();
				}
				else
				{
					field.Append(c);
				}
			}
			if (field.Length > 0 || row.Cells.Count > 0)
			{
				row.Cells.Add(new RoyalCSVCell { Value = field.ToString() });
				file.Records.Add(row);
			}
			return file;
		}
	}

	public class TokenInfoType
	{
		public TokenInfoType(string name, string value, string description)
		{
			Name = name;
			Value = value;
			Description = description;
		}

		public string Name { get; }
		public string Value { get; }
		public string Description { get; }
	}

	public class TokenResolver
	{
		private readonly char delimiter;
		private readonly List<TokenInfoType> tokens = new List<TokenInfoType>();

		public TokenResolver(char delimiter)
		{
			this.delimiter = delimiter;
		}

		public void SeedTokenInfoTypes(IEnumerable<TokenInfoType> tokenInfoTypes)
		{
			tokens.AddRange(tokenInfoTypes);
		}

		// Replaces each delimited token name (§Name§) with its value; unknown tokens stay as they are.
		public string ResolveTokens(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			foreach (var token in tokens)
			{
				text = text.Replace(delimiter + token.Name + delimiter, token.Value);
			}
			return text;
		}
	}
}
