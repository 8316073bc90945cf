using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One choice of a drop-down: the stored Value and the shown Caption. Items holds the sub
	/// choices of a grouped choice.
	/// </summary>
	public class Combobox : IEntity
	{
		public string Value { get; set; }

		public string Caption { get; set; }

		public List<Combobox> Items { get; set; }
	}
}
