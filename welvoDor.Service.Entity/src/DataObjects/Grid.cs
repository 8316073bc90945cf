/*
 * Describes one column of a configurable grid and has two shapes. Only ColName, ColCaption,
 * DataType, IsColLocked, IsRequired, ListOfValues and DefaultValue carry DataMember, so just those
 * seven reach the data contract payload. Layout, query, connection and range settings stay on the
 * in-process object only. A client therefore sees the column's name, caption, type, lock and
 * required flags, choices and default, but never its widths, visibility, limits or formulas.
 */
using System;
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class Grid : ISoapObject
    {
        /// <summary>
        /// Members marked IgnoreDataMember are skipped by the data contract serializer. A value set
        /// on one of them is lost after a serialize and deserialize round trip, and it comes back
        /// as its default (0, null or DateTime.MinValue).
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int GridId { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int UserId { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string FormName { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string GridName { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string QuickEditSection { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int ColNbr { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int ColNbrQuickEdit { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ColName")]
        public string ColName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ColCaption")]
        public string ColCaption { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int ColWidth { get; set; }

        /// <summary>
        /// ColDataType is an int kept only in process, while the serialized DataType is a separate
        /// string; nothing here derives one from the other.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public int ColDataType { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DataType")]
        public string DataType { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsColLocked")]
        public string IsColLocked { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string IsColVisible { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string IsColVisibleQuickEdit { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsRequired")]
        public string IsRequired { get; set; }

        /// <summary>
        /// DropDownSQL and DbConnection are ignored by the serializer, so they stay out of the
        /// payload that reaches clients.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public string DropDownSQL { get; set; }

        /// <summary>
        /// Null when it is never set. An empty list and a null list serialize differently, so a
        /// client may see either an empty set of choices or a missing list.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ListOfValues")]
        public List<KeyValueItem> ListOfValues { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int RowHeight { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public DateTime DateCreated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DefaultValue")]
        public string DefaultValue { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string Formula { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ListTypeCode { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int ProjId { get; set; }

        /// <summary>
        /// MinValue and MaxValue are never sent, and this type does not check them against each
        /// other or against DefaultValue.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public decimal MinValue { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public decimal MaxValue { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string IsFieldBasedChoiceList { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int BasedOnGridId { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string IsDetailedLinkVisible { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string DbConnection { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ColDescription { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string AllowGrouping { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public int DisplayWidthPx { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string IsInternalUseOnly { get; set; }

    }
}
