/*
 * Maps one row of the dbo.Grids table for OrmLite, holding the layout settings of one column in a
 * named grid on a named form for one user. The class has no logic: OrmLite takes the table and
 * schema from the Alias and Schema attributes, and each column name from the property name unless
 * the property has its own Alias.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ServiceStack;
using ServiceStack.Text;
using ServiceStack.ServiceInterface;
using ServiceStack.Configuration;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;


using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Attributes;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	/// <summary>
	/// The Alias sets the table name, so renaming the class does not change the SQL.
	/// </summary>
	[Schema("dbo")]
	[Alias("Grids")]
	[Cacheable("Grids")]
	public class TableGrid : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{

		#region Properties
		
		/// <summary>
		/// The database column is GridId, but code sees it as Id, which IHasId&lt;int&gt; requires;
		/// AutoIncrement lets the database assign the key on insert.
		/// </summary>
		[Alias("GridId")]
		[AutoIncrement]
		[PrimaryKey]
		[NotUpdatableField]
		public int Id { get; set; }
		
		[Required]
		public int UserId { get; set; }
		
		[Required]
		public string FormName { get; set; }
		
		[Required]
		public string GridName { get; set; }
		
		public string QuickEditSection { get; set; }
		
		/// <summary>
		/// Int16 maps to a smallint column, so both column positions must fit in -32768..32767.
		/// </summary>
		[Required]
		public Int16 ColNbr { get; set; }
		
		[Required]
		public Int16 ColNbrQuickEdit { get; set; }
		
		[Required]
		public string ColName { get; set; }
		
		public string ColCaption { get; set; }
		
		[Required]
		public int ColWidth { get; set; }
		
		[Required]
		public int ColDataType { get; set; }
		
		/// <summary>
		/// The Is... flags and AllowGrouping are strings rather than bools, so nothing here limits
		/// them to two values.
		/// </summary>
		[Required]
		public string IsColLocked { get; set; }
		
		[Required]
		public string IsColVisible { get; set; }
		
		[Required]
		public string IsColVisibleQuickEdit { get; set; }
		
		[Required]
		public string IsRequired { get; set; }
		
		public string DropDownSQL { get; set; }
		
		[Required]
		public int RowHeight { get; set; }
		
		/// <summary>
		/// Compute tells OrmLite that the database produces this column, so it is left out of
		/// inserts and updates and is filled only when a row is read.
		/// </summary>
		[Compute]
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateCreated { get; set; }
		
		public string DefaultValue { get; set; }
		
		public string Formula { get; set; }
		
		public string ListTypeCode { get; set; }
		
		[DoNotCopyToRecordset]
		public int? ProjId { get; set; }
		
		/// <summary>
		/// MinValue and MaxValue are nullable, so either bound may be absent, and nothing here
		/// checks that MinValue is at most MaxValue.
		/// </summary>
		public decimal? MinValue { get; set; }
		
		public decimal? MaxValue { get; set; }
		
		public string IsFieldBasedChoiceList { get; set; }
		
		/// <summary>
		/// Nullable int of the same type as Id, so a column may have no BasedOnGridId.
		/// </summary>
		public int? BasedOnGridId { get; set; }
		
		public string IsDetailedLinkVisible { get; set; }
		
		public string DBConnection { get; set; }
		
		public string ColDescription { get; set; }
		
		public string AllowGrouping { get; set; }
		
		public int? DisplayWidthPx { get; set; }
		
		public string IsInternalUseOnly { get; set; }
		
		public int? RptColWidth { get; set; }
		
		public int? RptColDataType { get; set; }
		
		public string SubFormName { get; set; }
		
		#endregion
		
	}
}
