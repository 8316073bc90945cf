using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using System.Xml;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// One column's settings within a user's grid. Only ColName, ColCaption, DataType, IsColLocked,
    /// IsRequired, ListOfValues and DefaultValue lack XmlIgnore, so XML serialization writes only
    /// those. Every other setting must be filled in by other means after an object is read back
    /// from XML.
    /// </summary>
    public class Grid
    {
        private int _GridId;
        private int _UserId;
        private string _FormName;
        private string _GridName;
        private string _QuickEditSection;
        private short _ColNbr;
        private short _ColNbrQuickEdit;
        private string _ColName;
        private string _ColCaption;
        private int _ColWidth;
        private int _ColDataType;
        private string _DataType;
        private string _IsColLocked;
        private string _IsColVisible;
        private string _IsColVisibleQuickEdit;
        private string _IsRequired;
        private string _DropDownSQL;
        private List<KeyValueItem> _ListOfValues;
        private int _RowHeight;
        private DateTime _DateCreated;
        private string _DefaultValue;
        private string _Formula;
        private string _ListTypeCode;
        private int _ProjId;
        private decimal _MinValue;
        private decimal _MaxValue;
        private string _IsFieldBasedChoiceList;
        private int _BasedOnGridId;
        private string _IsDetailedLinkVisible;
        private string _DbConnection;
        private string _ColDescription;
        private string _AllowGrouping;
        private int _DisplayWidthPx;
        private string _IsInternalUseOnly;

        /// <summary>
        /// The numbers are set explicitly because ColDataType holds them as a plain int.
        /// Renumbering or reordering a member changes the meaning of every stored value. Add new
        /// members with new numbers only.
        /// </summary>
        public enum PsColTypes
        {
            CheckBox = 0,
            ComboBox = 1,
            ComboBoxDate = 2,
            ComboBoxDateTime = 3,
            ComboBoxReminder = 4,
            ComboBoxUsersWithEmail = 5,
            ComboBoxYesNo = 6,
            CommonDialogFileOpen = 7,
            OptionButton = 8,
            TextBox = 9,
            TextBoxMultiLine = 10,
            TextBoxMultiLineLarge = 11,
            TextBoxNumeric = 12,
            ComboBoxUsersAll = 13,
            ComboBoxUsersProjMembers = 14,
            HyperlinkField = 15,
            HyperlinkCaption = 16,
            TextBoxDate = 17,
            ComboBoxTime = 18,
            ComboBoxTimeDuration = 19,
            Money = 20,
            MoneyWithCents = 21,
            NumericNoDecimals = 22,
            NumericWithDecimals = 23,
            PercentageNoDecimals = 24,
            PercentageWithDecimals = 25,
            Hyperlink = 26,
            ComboBoxFieldLookUp = 27,
            ComboBoxSQLLookUp = 28,
            ComboBoxSQLLookUpSub = 29,
            TextInformation = 30,
            ComboBoxMultiSelect = 31,
            TextBoxPath = 32
        }
        /// <summary>
        /// XmlSerializer builds objects through this public parameterless constructor, so it must
        /// stay. Nothing is initialized here. Strings and ListOfValues start as null, numbers start
        /// at 0, and DateCreated starts at DateTime.MinValue.
        /// </summary>
        public Grid()
        {
        }

        #region Public Properties
        /// <summary>
        /// Excluded from XML output like most members below, so it is lost on an XML round trip.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int GridId
        {
            get
            {
                return _GridId;
            }
            set { _GridId = value; }
        }
        /// <summary>
        /// Who is the owner of this grid?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set { _UserId = value; }
        }
        /// <summary>
        /// Gets or sets the name of the form.
        /// </summary>
        /// <returns>Returns the Form name</returns>
        [System.Xml.Serialization.XmlIgnore]
        public string FormName
        {
            get
            {
                return _FormName;
            }
            set { _FormName = value; }
        }
        /// <summary>
        /// Gets or sets the name of the grid.
        /// </summary>
        /// <returns>Returns the Grid name</returns>
        [System.Xml.Serialization.XmlIgnore]
        public string GridName
        {
            get
            {
                return _GridName;
            }
            set { _GridName = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string QuickEditSection
        {
            get { return _QuickEditSection; }
            set { _QuickEditSection = value; }
        }
        /// <summary>
        /// Identification of the position of the selected grid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public short ColNbr
        {
            get
            {
                return _ColNbr;
            }
            set { _ColNbr = value; }
        }
        /// <summary>
        /// Identification of the position of the selected grid - on quick edit.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public short ColNbrQuickEdit
        {
            get
            {
                return _ColNbrQuickEdit;
            }
            set { _ColNbrQuickEdit = value; }
        }
        /// <summary>
        /// The field name of the selected grid.
        /// </summary>
        public string ColName
        {
            get
            {
                return _ColName;
            }
            set { _ColName = value; }
        }
        /// <summary>
        /// The Caption of the selected grid.
        /// </summary>
        public string ColCaption
        {
            get
            {
                return _ColCaption;
            }
            set { _ColCaption = value; }
        }
        /// <summary>
        /// The column width of the selected grid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColWidth
        {
            get
            {
                return _ColWidth;
            }
            set { _ColWidth = value; }
        }
        /// <summary>
        /// The Column Data Type Number (PsColTypes).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColDataType
        {
            get
            {
                return _ColDataType;
            }
            set { _ColDataType = value; }
        }
        /// <summary>
        /// The Column Data Type Name (PsColTypes).
        /// </summary>
        public string DataType
        {
            get
            {
                return _DataType;
            }
            set { _DataType = value; }
        }
        /// <summary>
        /// Is this field locked?
        /// </summary>
        public string IsColLocked
        {
            get
            {
                return _IsColLocked;
            }
            set { _IsColLocked = value; }
        }
        /// <summary>
        /// Is this field visible?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string IsColVisible
        {
            get
            {
                return _IsColVisible;
            }
            set { _IsColVisible = value; }
        }
        /// <summary>
        /// Is this field visible on Quick Edit?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string IsColVisibleQuickEdit
        {
            get
            {
                return _IsColVisibleQuickEdit;
            }
            set { _IsColVisibleQuickEdit = value; }
        }
        /// <summary>
        /// Is this a required field?
        /// </summary>
        public string IsRequired
        {
            get
            {
                return _IsRequired;
            }
            set { _IsRequired = value; }
        }
        /// <summary>
        /// The DropDown SQL for List of Values...when available
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DropDownSQL
        {
            get
            {
                return _DropDownSQL;
            }
            set { _DropDownSQL = value; }
        }
        /// <summary>
        /// The List of Values or Field in Other Table information.
        /// </summary>
        public List<KeyValueItem> ListOfValues
        {
            get
            {
                return _ListOfValues;
            }
            set { _ListOfValues = value; }
        }
        /// <summary>
        /// The height of the row on this grid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int RowHeight
        {
            get
            {
                return _RowHeight;
            }
            set { _RowHeight = value; }
        }
        /// <summary>
        /// Created Date
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set { _DateCreated = value; }
        }
        /// <summary>
        /// The default value of the field.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set { _DefaultValue = value; }
        }
        /// <summary>
        /// The field formula.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Formula
        {
            get
            {
                return _Formula;
            }
            set { _Formula = value; }
        }
        /// <summary>
        /// Choice List Type Code
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ListTypeCode
        {
            get
            {
                return _ListTypeCode;
            }
            set { _ListTypeCode = value; }
        }
        /// <summary>
        /// The Project identification.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ProjId
        {
            get
            {
                return _ProjId;
            }
            set { _ProjId = value; }
        }
        /// <summary>
        /// The minimum that the entry could be.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal MinValue
        {
            get
            {
                return _MinValue;
            }
            set { _MinValue = value; }
        }
        /// <summary>
        /// The maximum that the entry could be.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set { _MaxValue = value; }
        }
        /// <summary>
        /// Is this a field based choice list?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string IsFieldBasedChoiceList
        {
            get
            {
                return _IsFieldBasedChoiceList;
            }
            set { _IsFieldBasedChoiceList = value; }
        }
        /// <summary>
        /// Is this based on grid ID (we use for field based lookup lists)?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int BasedOnGridId
        {
            get
            {
                return _BasedOnGridId;
            }
            set { _BasedOnGridId = value; }
        }
        /// <summary>
        ///Is this detailed link visible?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string IsDetailedLinkVisible
        {
            get
            {
                return _IsDetailedLinkVisible;
            }
            set { _IsDetailedLinkVisible = value; }
        }
        /// <summary>
        /// The database connection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DbConnection
        {
            get
            {
                return _DbConnection;
            }
            set { _DbConnection = value; }
        }
        /// <summary>
        /// The field description.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ColDescription
        {
            get
            {
                return _ColDescription;
            }
            set { _ColDescription = value; }
        }
        /// <summary>
        /// Is grouping allowed on this field?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AllowGrouping
        {
            get
            {
                return _AllowGrouping;
            }
            set { _AllowGrouping = value; }
        }
        /// <summary>
        /// The width in pixels that this column should be.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int DisplayWidthPx
        {
            get
            {
                return _DisplayWidthPx;
            }
            set { _DisplayWidthPx = value; }
        }
        /// <summary>
        /// Is this field for internal use only?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string IsInternalUseOnly
        {
            get
            {
                return _IsInternalUseOnly;
            }
            set { _IsInternalUseOnly = value; }
        }
        #endregion Public Properties
    }
}
