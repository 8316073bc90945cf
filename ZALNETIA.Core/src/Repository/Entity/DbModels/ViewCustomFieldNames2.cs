/*
 * Maps each row of dbo.View_CustomFieldNames2 to an object that carries an entity code, an
 * optional group and ninety numbered text columns, Custom1 through Custom90. OrmLite fills the
 * numbered properties by name from columns of the same names. CustomValues is kept out of the
 * mapping, and nothing in this class fills it. Every property is marked NotUpdatableField, and the
 * class declares neither a PrimaryKey nor an Id property.
 */
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_CustomFieldNames2")]
	public class ViewCustomFieldNames2 : IDbEntity, ICustomSpecificEntity
	{
		/// <summary>
		/// GroupId is nullable, so a NULL group in the view stays distinct from group 0.
		/// </summary>
		[NotUpdatableField]
		public int? GroupId { get; set; }
		/// <summary>
		/// EntityCode is the only property marked Required; none of the numbered columns carry that
		/// mark.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public string EntityCode { get; set; }
		/// <summary>
		/// Custom1 through Custom90 follow one pattern: a string property whose name matches its
		/// column exactly, with no Alias. Renaming any of them changes the column OrmLite selects
		/// and breaks the match with the view.
		/// </summary>
		[NotUpdatableField]
		public string Custom1 { get; set; }
		[NotUpdatableField]
		public string Custom2 { get; set; }
		[NotUpdatableField]
		public string Custom3 { get; set; }
		[NotUpdatableField]
		public string Custom4 { get; set; }
		[NotUpdatableField]
		public string Custom5 { get; set; }
		[NotUpdatableField]
		public string Custom6 { get; set; }
		[NotUpdatableField]
		public string Custom7 { get; set; }
		[NotUpdatableField]
		public string Custom8 { get; set; }
		[NotUpdatableField]
		public string Custom9 { get; set; }
		[NotUpdatableField]
		public string Custom10 { get; set; }
		/// <summary>
		/// No length limit is declared on these strings here, so any size the view returns is
		/// accepted as is.
		/// </summary>
		[NotUpdatableField]
		public string Custom11 { get; set; }
		[NotUpdatableField]
		public string Custom12 { get; set; }
		[NotUpdatableField]
		public string Custom13 { get; set; }
		[NotUpdatableField]
		public string Custom14 { get; set; }
		[NotUpdatableField]
		public string Custom15 { get; set; }
		[NotUpdatableField]
		public string Custom16 { get; set; }
		[NotUpdatableField]
		public string Custom17 { get; set; }
		[NotUpdatableField]
		public string Custom18 { get; set; }
		[NotUpdatableField]
		public string Custom19 { get; set; }
		[NotUpdatableField]
		public string Custom20 { get; set; }
		[NotUpdatableField]
		public string Custom21 { get; set; }
		[NotUpdatableField]
		public string Custom22 { get; set; }
		[NotUpdatableField]
		public string Custom23 { get; set; }
		[NotUpdatableField]
		public string Custom24 { get; set; }
		[NotUpdatableField]
		public string Custom25 { get; set; }
		[NotUpdatableField]
		public string Custom26 { get; set; }
		[NotUpdatableField]
		public string Custom27 { get; set; }
		[NotUpdatableField]
		public string Custom28 { get; set; }
		[NotUpdatableField]
		public string Custom29 { get; set; }
		[NotUpdatableField]
		public string Custom30 { get; set; }
		[NotUpdatableField]
		public string Custom31 { get; set; }
		[NotUpdatableField]
		public string Custom32 { get; set; }
		[NotUpdatableField]
		public string Custom33 { get; set; }
		[NotUpdatableField]
		public string Custom34 { get; set; }
		[NotUpdatableField]
		public string Custom35 { get; set; }
		[NotUpdatableField]
		public string Custom36 { get; set; }
		[NotUpdatableField]
		public string Custom37 { get; set; }
		[NotUpdatableField]
		public string Custom38 { get; set; }
		[NotUpdatableField]
		public string Custom39 { get; set; }
		[NotUpdatableField]
		public string Custom40 { get; set; }
		[NotUpdatableField]
		public string Custom41 { get; set; }
		[NotUpdatableField]
		public string Custom42 { get; set; }
		[NotUpdatableField]
		public string Custom43 { get; set; }
		[NotUpdatableField]
		public string Custom44 { get; set; }
		/// <summary>
		/// Each numbered property stands alone, and nothing in this class ties a given CustomN to a
		/// position in CustomValues, so any mapping between the two lives outside this type.
		/// </summary>
		[NotUpdatableField]
		public string Custom45 { get; set; }
		[NotUpdatableField]
		public string Custom46 { get; set; }
		[NotUpdatableField]
		public string Custom47 { get; set; }
		[NotUpdatableField]
		public string Custom48 { get; set; }
		[NotUpdatableField]
		public string Custom49 { get; set; }
		[NotUpdatableField]
		public string Custom50 { get; set; }
		[NotUpdatableField]
		public string Custom51 { get; set; }
		[NotUpdatableField]
		public string Custom52 { get; set; }
		[NotUpdatableField]
		public string Custom53 { get; set; }
		[NotUpdatableField]
		public string Custom54 { get; set; }
		[NotUpdatableField]
		public string Custom55 { get; set; }
		[NotUpdatableField]
		public string Custom56 { get; set; }
		[NotUpdatableField]
		public string Custom57 { get; set; }
		[NotUpdatableField]
		public string Custom58 { get; set; }
		[NotUpdatableField]
		public string Custom59 { get; set; }
		[NotUpdatableField]
		public string Custom60 { get; set; }
		[NotUpdatableField]
		public string Custom61 { get; set; }
		[NotUpdatableField]
		public string Custom62 { get; set; }
		[NotUpdatableField]
		public string Custom63 { get; set; }
		[NotUpdatableField]
		public string Custom64 { get; set; }
		[NotUpdatableField]
		public string Custom65 { get; set; }
		[NotUpdatableField]
		public string Custom66 { get; set; }
		[NotUpdatableField]
		public string Custom67 { get; set; }
		[NotUpdatableField]
		public string Custom68 { get; set; }
		[NotUpdatableField]
		public string Custom69 { get; set; }
		[NotUpdatableField]
		public string Custom70 { get; set; }
		[NotUpdatableField]
		public string Custom71 { get; set; }
		[NotUpdatableField]
		public string Custom72 { get; set; }
		[NotUpdatableField]
		public string Custom73 { get; set; }
		[NotUpdatableField]
		public string Custom74 { get; set; }
		[NotUpdatableField]
		public string Custom75 { get; set; }
		[NotUpdatableField]
		public string Custom76 { get; set; }
		[NotUpdatableField]
		public string Custom77 { get; set; }
		[NotUpdatableField]
		public string Custom78 { get; set; }
		[NotUpdatableField]
		public string Custom79 { get; set; }
		[NotUpdatableField]
		public string Custom80 { get; set; }
		[NotUpdatableField]
		public string Custom81 { get; set; }
		[NotUpdatableField]
		public string Custom82 { get; set; }
		[NotUpdatableField]
		public string Custom83 { get; set; }
		[NotUpdatableField]
		public string Custom84 { get; set; }
		[NotUpdatableField]
		public string Custom85 { get; set; }
		[NotUpdatableField]
		public string Custom86 { get; set; }
		[NotUpdatableField]
		public string Custom87 { get; set; }
		[NotUpdatableField]
		public string Custom88 { get; set; }
		[NotUpdatableField]
		public string Custom89 { get; set; }
		/// <summary>
		/// Custom90 is the last numbered column. A Custom91 would need a matching column in the
		/// view, since OrmLite selects every mapped property by name.
		/// </summary>
		[NotUpdatableField]
		public string Custom90 { get; set; }
		/// <summary>
		/// [Ignore] keeps OrmLite from expecting a CustomValues column, so the array exists only in
		/// memory. It is null after a load because nothing in this class allocates it.
		/// </summary>
		[Ignore]
		[NotUpdatableField]
		public string[] CustomValues { get; set; }
	}
}
