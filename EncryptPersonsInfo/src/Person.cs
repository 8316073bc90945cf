/*
 * Maps one row of the agSP model's Person entity type onto an Entity Framework EntityObject, which
 * Entities exposes through its Persons object set. Each scalar property keeps its value in a
 * private backing field, and each setter wraps the write between ReportPropertyChanging and
 * ReportPropertyChanged, so an attached context's change tracker sees the old value, then the new
 * one, and includes the column in the next save. StructuralObject.SetValidValue sits between the
 * two reports and rejects null for FirstName, LastName and Email, the strings the attributes
 * declare non-nullable. Only the UserId setter skips the reports when the value is unchanged;
 * every other setter reports on each assignment. The attributes, the name strings passed to the
 * reports and the nullability flags must stay in agreement with the model.
 */
namespace EncryptPersonsInfo
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serializable and the DataContract with IsReference=true let a graph containing the same
    /// Person more than once serialize as one object with references, instead of duplicating it.
    /// Every persisted column is a DataMember, so all of them, including Password, travel with a
    /// serialized copy.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="agSP", Name="Person")]
    [DataContractAttribute(IsReference=true)]
    public class Person : EntityObject
    {
        /// <summary>
        /// Backing fields hold the current values. They are written only through the property
        /// setters, so tracking stays accurate.
        /// </summary>
        private int _UserId;
        /// <summary>
        /// Holds whatever text the Password setter last received or the context loaded; nothing in
        /// this type records whether that text is plain or encrypted.
        /// </summary>
        private string _Password;
        /// <summary>
        /// FirstName, LastName and Email are null only until first assigned, because the
        /// parameterless constructor leaves them at default while their setters refuse null
        /// afterwards.
        /// </summary>
        private string _FirstName;
        /// <summary>
        /// A nullable string with no length or format rule in this type.
        /// </summary>
        private string _MI;
        private string _LastName;
        /// <summary>
        /// The phone, pager and fax fields are independent nullable strings; no number format is
        /// checked or normalized here.
        /// </summary>
        private string _HomePhone;
        private string _WorkPhone;
        private string _CellPhone;
        private string _OtherPhone;
        private string _Pager;
        private string _Fax;
        private string _Title;
        private string _CompanyName;
        /// <summary>
        /// Grouping and SubGrouping are separate nullable strings; nothing here requires
        /// SubGrouping to belong to, or be absent without, a Grouping.
        /// </summary>
        private string _Grouping;
        private string _SubGrouping;
        private string _Email;
        private string _Email2;
        private string _WebSite;
        private string _WebSite2;
        /// <summary>
        /// The flags IsLoggedOn, IsSecurityAdmin, IsActive, IsSelected and IsADAccount are stored
        /// as nullable strings, not booleans. This type does not interpret their text, and null is
        /// allowed for each.
        /// </summary>
        private string _IsLoggedOn;
        private string _IsSecurityAdmin;
        private string _IsActive;
        /// <summary>
        /// Both logon dates are nullable and unrelated in this type, so a DateLastLogon earlier
        /// than DateFirstLogon is accepted.
        /// </summary>
        private Nullable<System.DateTime> _DateFirstLogon;
        private Nullable<System.DateTime> _DateLastLogon;
        /// <summary>
        /// NbrTimesLogon is non-nullable and defaults to 0. By contrast, LogonAttempts further down
        /// is nullable and can be null when never set.
        /// </summary>
        private int _NbrTimesLogon;
        private string _Custom1;
        private string _Custom2;
        private string _Custom3;
        private string _Custom4;
        private string _Custom5;
        private string _Custom6;
        private string _Custom7;
        private string _Custom8;
        private string _Custom9;
        private string _Custom10;
        private string _Newsletters;
        private string _ContactPerson;
        private string _SpouseName;
        private Nullable<System.DateTime> _DateOfAnniv;
        private string _IsSelected;
        private string _Comments;
        private string _TimeZoneCode;
        /// <summary>
        /// UpdateUserId is a plain int with no navigation property, so it links to no other entity
        /// in this class.
        /// </summary>
        private int _UpdateUserId;
        /// <summary>
        /// Non-nullable dates start at DateTime.MinValue until set, either by CreatePerson, a query
        /// or a direct assignment.
        /// </summary>
        private System.DateTime _DateCreated;
        private System.DateTime _DateUpdated;
        private Nullable<decimal> _Discount;
        /// <summary>
        /// ImportId and PrimaryDeptId are bare nullable ints; this class declares no relationship
        /// behind them.
        /// </summary>
        private Nullable<int> _ImportId;
        private Nullable<int> _PrimaryDeptId;
        private Nullable<int> _LogonAttempts;
        private string _IsADAccount;
        private string _ADSearchValue;
        private string _GlobalID;

        /// <summary>
        /// The parameterless constructor is required for materialization from queries and for
        /// serialization. It leaves all fields at their defaults.
        /// </summary>
        public Person()
        {
        }

        /// <summary>
        /// This factory sets only the members the model declares non-nullable, plus the key. Every
        /// other property keeps its default: null for strings and nullable types. Setting these
        /// through the properties raises change notifications. That is harmless because the entity
        /// is not yet attached to a context.
        /// </summary>
        public static Person CreatePerson(int userId, string firstName, string lastName, string email, int nbrTimesLogon, int updateUserId, System.DateTime dateCreated, System.DateTime dateUpdated)
        {
            // DateCreated and DateUpdated are plain DateTime values, so a caller that passes
            // default(DateTime) stores DateTime.MinValue. A database datetime column may reject
            // that value on save.
            return new Person() {UserId = userId, FirstName = firstName, LastName = lastName, Email = email, NbrTimesLogon = nbrTimesLogon, UpdateUserId = updateUserId, DateCreated = dateCreated, DateUpdated = dateUpdated};
        }

        /// <summary>
        /// EntityKeyProperty=true makes UserId the identity the context uses for this Person, so
        /// two Person objects with the same UserId cannot both be attached to one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                // Getters return the backing field directly; reading any property never marks it
                // modified.
                return this._UserId;
            }
            set
            {
                // The equality guard matters because UserId is the entity key. Once the object is
                // attached to an ObjectContext, reporting a change to a key property makes the
                // framework throw, even if the new value equals the old one. Skipping equal values
                // lets a caller reassign the same id without that error. Only a genuinely
                // different id is reported.
                if (this._UserId != value)
                {
                    // Must run before the field is overwritten, so the tracker can still read the
                    // old value; for example, changing UserId from 5 to 6 reports while the field
                    // still holds 5.
                    this.ReportPropertyChanging("UserId");
                    // For an int there is no null to reject, so the assigned value goes straight
                    // into the field.
                    this._UserId = StructuralObject.SetValidValue(value, "UserId");
                    // Raised after the assignment, so PropertyChanged listeners that read UserId
                    // already see the new id.
                    this.ReportPropertyChanged("UserId");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Password
        {
            get
            {
                // No decryption happens on read; a caller gets back exactly the text last assigned
                // or loaded.
                return this._Password;
            }
            set
            {
                // Unlike UserId, this setter reports a change even when the new value equals the
                // current one. On an attached entity, assigning the same text still marks Password
                // as modified, so it is written back on the next save. Code that reads, encrypts
                // and stores values relies on that.
                this.ReportPropertyChanging("Password");
                // The true argument allows null, matching IsNullable=true above. SetValidValue
                // runs after ReportPropertyChanging, so if it ever throws, a change has already
                // been announced while the field keeps its old value.
                this._Password = StructuralObject.SetValidValue(value, true, "Password");
                // Runs only when SetValidValue returned, so listeners reading Password here see
                // the newly stored text.
                this.ReportPropertyChanged("Password");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                // Trace: a Person with FirstName "Ann" is assigned null; this report fires, the
                // next line throws a ConstraintException, _FirstName stays "Ann", and
                // ReportPropertyChanged is never reached.
                this.ReportPropertyChanging("FirstName");
                // The false argument makes SetValidValue throw a ConstraintException on null, so
                // FirstName can never hold null through this setter. Empty text is still accepted.
                this._FirstName = StructuralObject.SetValidValue(value, false, "FirstName");
                // The name string in each report must match the property name in the model;
                // renaming a property without changing its strings breaks the tracking of that
                // column.
                this.ReportPropertyChanged("FirstName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string MI
        {
            get
            {
                return this._MI;
            }
            set
            {
                this.ReportPropertyChanging("MI");
                // MI accepts null, empty text and any length here; no single-character rule is
                // applied.
                this._MI = StructuralObject.SetValidValue(value, true, "MI");
                this.ReportPropertyChanged("MI");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                // Same order as every other setter: report, validate and store, then report again.
                this.ReportPropertyChanging("LastName");
                // As with FirstName, null is rejected here, matching IsNullable=false on the
                // attribute. The attribute and this argument must be changed together, or the
                // model and the object disagree about nulls.
                this._LastName = StructuralObject.SetValidValue(value, false, "LastName");
                this.ReportPropertyChanged("LastName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HomePhone
        {
            get
            {
                return this._HomePhone;
            }
            set
            {
                this.ReportPropertyChanging("HomePhone");
                // Assigning null here is accepted and clears the stored value, which is then saved
                // as null.
                this._HomePhone = StructuralObject.SetValidValue(value, true, "HomePhone");
                this.ReportPropertyChanged("HomePhone");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string WorkPhone
        {
            get
            {
                return this._WorkPhone;
            }
            set
            {
                this.ReportPropertyChanging("WorkPhone");
                this._WorkPhone = StructuralObject.SetValidValue(value, true, "WorkPhone");
                this.ReportPropertyChanged("WorkPhone");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CellPhone
        {
            get
            {
                return this._CellPhone;
            }
            set
            {
                this.ReportPropertyChanging("CellPhone");
                // Like the other phone setters, any text is stored verbatim, including spaces or
                // letters.
                this._CellPhone = StructuralObject.SetValidValue(value, true, "CellPhone");
                this.ReportPropertyChanged("CellPhone");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OtherPhone
        {
            get
            {
                return this._OtherPhone;
            }
            set
            {
                this.ReportPropertyChanging("OtherPhone");
                this._OtherPhone = StructuralObject.SetValidValue(value, true, "OtherPhone");
                this.ReportPropertyChanged("OtherPhone");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Pager
        {
            get
            {
                return this._Pager;
            }
            set
            {
                this.ReportPropertyChanging("Pager");
                this._Pager = StructuralObject.SetValidValue(value, true, "Pager");
                this.ReportPropertyChanged("Pager");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Fax
        {
            get
            {
                return this._Fax;
            }
            set
            {
                this.ReportPropertyChanging("Fax");
                this._Fax = StructuralObject.SetValidValue(value, true, "Fax");
                this.ReportPropertyChanged("Fax");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                // Title has no length check here; a value too long for the column is refused only
                // by the store on save.
                this._Title = StructuralObject.SetValidValue(value, true, "Title");
                this.ReportPropertyChanged("Title");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CompanyName
        {
            get
            {
                return this._CompanyName;
            }
            set
            {
                this.ReportPropertyChanging("CompanyName");
                this._CompanyName = StructuralObject.SetValidValue(value, true, "CompanyName");
                this.ReportPropertyChanged("CompanyName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Grouping
        {
            get
            {
                return this._Grouping;
            }
            set
            {
                this.ReportPropertyChanging("Grouping");
                // Accepts null independently of SubGrouping, as the field comment above notes for
                // the pair.
                this._Grouping = StructuralObject.SetValidValue(value, true, "Grouping");
                this.ReportPropertyChanged("Grouping");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SubGrouping
        {
            get
            {
                return this._SubGrouping;
            }
            set
            {
                this.ReportPropertyChanging("SubGrouping");
                this._SubGrouping = StructuralObject.SetValidValue(value, true, "SubGrouping");
                this.ReportPropertyChanged("SubGrouping");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this.ReportPropertyChanging("Email");
                // Email is one of the three non-null strings, with FirstName and LastName.
                // Encrypting it must yield a non-null result, or the assignment throws before the
                // field changes.
                this._Email = StructuralObject.SetValidValue(value, false, "Email");
                // Reached only when SetValidValue accepted a non-null Email, so a failed
                // assignment leaves both the field and the Changed notification untouched.
                this.ReportPropertyChanged("Email");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Email2
        {
            get
            {
                return this._Email2;
            }
            set
            {
                this.ReportPropertyChanging("Email2");
                // Unlike Email, Email2 accepts null: assigning null here succeeds, while the same
                // assignment to Email throws.
                this._Email2 = StructuralObject.SetValidValue(value, true, "Email2");
                this.ReportPropertyChanged("Email2");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string WebSite
        {
            get
            {
                return this._WebSite;
            }
            set
            {
                this.ReportPropertyChanging("WebSite");
                // WebSite is stored as given; no URL parsing or scheme check is done.
                this._WebSite = StructuralObject.SetValidValue(value, true, "WebSite");
                this.ReportPropertyChanged("WebSite");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string WebSite2
        {
            get
            {
                return this._WebSite2;
            }
            set
            {
                this.ReportPropertyChanging("WebSite2");
                this._WebSite2 = StructuralObject.SetValidValue(value, true, "WebSite2");
                this.ReportPropertyChanged("WebSite2");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IsLoggedOn
        {
            get
            {
                return this._IsLoggedOn;
            }
            set
            {
                this.ReportPropertyChanging("IsLoggedOn");
                // IsLoggedOn accepts any text, including empty, and null.
                this._IsLoggedOn = StructuralObject.SetValidValue(value, true, "IsLoggedOn");
                this.ReportPropertyChanged("IsLoggedOn");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IsSecurityAdmin
        {
            get
            {
                return this._IsSecurityAdmin;
            }
            set
            {
                this.ReportPropertyChanging("IsSecurityAdmin");
                // Stored as plain text like the other flag columns; this setter grants or checks
                // nothing.
                this._IsSecurityAdmin = StructuralObject.SetValidValue(value, true, "IsSecurityAdmin");
                this.ReportPropertyChanged("IsSecurityAdmin");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                // Assigning the same IsActive text again still passes through both reports, since
                // this setter has no equality guard.
                this._IsActive = StructuralObject.SetValidValue(value, true, "IsActive");
                this.ReportPropertyChanged("IsActive");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> DateFirstLogon
        {
            get
            {
                return this._DateFirstLogon;
            }
            set
            {
                this.ReportPropertyChanging("DateFirstLogon");
                // Nullable dates pass through SetValidValue unchanged. Null means no value is
                // recorded.
                this._DateFirstLogon = StructuralObject.SetValidValue(value, "DateFirstLogon");
                this.ReportPropertyChanged("DateFirstLogon");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> DateLastLogon
        {
            get
            {
                return this._DateLastLogon;
            }
            set
            {
                this.ReportPropertyChanging("DateLastLogon");
                // No comparison with DateFirstLogon is made before storing.
                this._DateLastLogon = StructuralObject.SetValidValue(value, "DateLastLogon");
                this.ReportPropertyChanged("DateLastLogon");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int NbrTimesLogon
        {
            get
            {
                // Returns 0 for a Person built with the parameterless constructor and never
                // assigned a count.
                return this._NbrTimesLogon;
            }
            set
            {
                this.ReportPropertyChanging("NbrTimesLogon");
                // Value types cannot be null, so SetValidValue has nothing to reject here. The
                // call keeps this setter in step with the others.
                this._NbrTimesLogon = StructuralObject.SetValidValue(value, "NbrTimesLogon");
                this.ReportPropertyChanged("NbrTimesLogon");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom1
        {
            get
            {
                return this._Custom1;
            }
            set
            {
                // Each custom field is reported under its own name string, so a copy-paste slip in
                // one of the ten names would track the wrong column.
                this.ReportPropertyChanging("Custom1");
                // The ten custom fields share identical rules: nullable, always reported as
                // changed on assignment, no length check made here. A length limit in the database
                // surfaces only on save.
                this._Custom1 = StructuralObject.SetValidValue(value, true, "Custom1");
                this.ReportPropertyChanged("Custom1");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom2
        {
            get
            {
                return this._Custom2;
            }
            set
            {
                this.ReportPropertyChanging("Custom2");
                // Same nullable rule as Custom1.
                this._Custom2 = StructuralObject.SetValidValue(value, true, "Custom2");
                this.ReportPropertyChanged("Custom2");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom3
        {
            get
            {
                return this._Custom3;
            }
            set
            {
                this.ReportPropertyChanging("Custom3");
                this._Custom3 = StructuralObject.SetValidValue(value, true, "Custom3");
                this.ReportPropertyChanged("Custom3");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom4
        {
            get
            {
                return this._Custom4;
            }
            set
            {
                this.ReportPropertyChanging("Custom4");
                this._Custom4 = StructuralObject.SetValidValue(value, true, "Custom4");
                this.ReportPropertyChanged("Custom4");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom5
        {
            get
            {
                return this._Custom5;
            }
            set
            {
                this.ReportPropertyChanging("Custom5");
                this._Custom5 = StructuralObject.SetValidValue(value, true, "Custom5");
                this.ReportPropertyChanged("Custom5");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom6
        {
            get
            {
                return this._Custom6;
            }
            set
            {
                this.ReportPropertyChanging("Custom6");
                this._Custom6 = StructuralObject.SetValidValue(value, true, "Custom6");
                this.ReportPropertyChanged("Custom6");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom7
        {
            get
            {
                return this._Custom7;
            }
            set
            {
                this.ReportPropertyChanging("Custom7");
                this._Custom7 = StructuralObject.SetValidValue(value, true, "Custom7");
                this.ReportPropertyChanged("Custom7");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom8
        {
            get
            {
                return this._Custom8;
            }
            set
            {
                this.ReportPropertyChanging("Custom8");
                this._Custom8 = StructuralObject.SetValidValue(value, true, "Custom8");
                this.ReportPropertyChanged("Custom8");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom9
        {
            get
            {
                return this._Custom9;
            }
            set
            {
                this.ReportPropertyChanging("Custom9");
                this._Custom9 = StructuralObject.SetValidValue(value, true, "Custom9");
                this.ReportPropertyChanged("Custom9");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Custom10
        {
            get
            {
                return this._Custom10;
            }
            set
            {
                this.ReportPropertyChanging("Custom10");
                this._Custom10 = StructuralObject.SetValidValue(value, true, "Custom10");
                this.ReportPropertyChanged("Custom10");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Newsletters
        {
            get
            {
                return this._Newsletters;
            }
            set
            {
                this.ReportPropertyChanging("Newsletters");
                // Stored as a single string; this type does not split or parse it.
                this._Newsletters = StructuralObject.SetValidValue(value, true, "Newsletters");
                this.ReportPropertyChanged("Newsletters");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ContactPerson
        {
            get
            {
                return this._ContactPerson;
            }
            set
            {
                this.ReportPropertyChanging("ContactPerson");
                // A nullable string that refers to no other Person entity here.
                this._ContactPerson = StructuralObject.SetValidValue(value, true, "ContactPerson");
                this.ReportPropertyChanged("ContactPerson");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SpouseName
        {
            get
            {
                return this._SpouseName;
            }
            set
            {
                this.ReportPropertyChanging("SpouseName");
                this._SpouseName = StructuralObject.SetValidValue(value, true, "SpouseName");
                this.ReportPropertyChanged("SpouseName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> DateOfAnniv
        {
            get
            {
                return this._DateOfAnniv;
            }
            set
            {
                this.ReportPropertyChanging("DateOfAnniv");
                // The DateTime keeps whatever Kind it arrives with; no conversion to UTC or local
                // time happens here.
                this._DateOfAnniv = StructuralObject.SetValidValue(value, "DateOfAnniv");
                this.ReportPropertyChanged("DateOfAnniv");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                this.ReportPropertyChanging("IsSelected");
                // IsSelected follows the same unparsed string rule as the other flag columns.
                this._IsSelected = StructuralObject.SetValidValue(value, true, "IsSelected");
                this.ReportPropertyChanged("IsSelected");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Comments
        {
            get
            {
                return this._Comments;
            }
            set
            {
                this.ReportPropertyChanging("Comments");
                // Comments has no length limit here; an oversized value fails only when the store
                // rejects it on save.
                this._Comments = StructuralObject.SetValidValue(value, true, "Comments");
                this.ReportPropertyChanged("Comments");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TimeZoneCode
        {
            get
            {
                return this._TimeZoneCode;
            }
            set
            {
                this.ReportPropertyChanging("TimeZoneCode");
                // Stored as text only; no time zone is looked up, and none of the date properties
                // are adjusted by it.
                this._TimeZoneCode = StructuralObject.SetValidValue(value, true, "TimeZoneCode");
                this.ReportPropertyChanged("TimeZoneCode");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UpdateUserId
        {
            get
            {
                return this._UpdateUserId;
            }
            set
            {
                this.ReportPropertyChanging("UpdateUserId");
                // UpdateUserId is required by the model but not checked against any user here.
                // Zero, the default, is accepted.
                this._UpdateUserId = StructuralObject.SetValidValue(value, "UpdateUserId");
                // Reports the change even when the same user id is assigned again.
                this.ReportPropertyChanged("UpdateUserId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime DateCreated
        {
            get
            {
                return this._DateCreated;
            }
            set
            {
                this.ReportPropertyChanging("DateCreated");
                // DateCreated has an ordinary setter, so nothing in this type prevents overwriting
                // it after creation.
                this._DateCreated = StructuralObject.SetValidValue(value, "DateCreated");
                // Reports a change on every assignment, so reassigning the creation date to an
                // equal value still marks it modified.
                this.ReportPropertyChanged("DateCreated");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime DateUpdated
        {
            get
            {
                return this._DateUpdated;
            }
            set
            {
                this.ReportPropertyChanging("DateUpdated");
                // DateUpdated is not refreshed automatically when other properties change. Callers
                // must set it themselves if they want it current.
                this._DateUpdated = StructuralObject.SetValidValue(value, "DateUpdated");
                // Raised only after the new date is stored, so listeners see the updated value.
                this.ReportPropertyChanged("DateUpdated");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> Discount
        {
            get
            {
                return this._Discount;
            }
            set
            {
                // Trace: assigning -5.5 reports the change, stores -5.5 unchanged, and reports
                // again.
                this.ReportPropertyChanging("Discount");
                // Discount has no range check in this type. Negative values and values above any
                // business limit are accepted and passed to the store as is.
                this._Discount = StructuralObject.SetValidValue(value, "Discount");
                this.ReportPropertyChanged("Discount");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ImportId
        {
            get
            {
                return this._ImportId;
            }
            set
            {
                this.ReportPropertyChanging("ImportId");
                // Null here means no import id is recorded; the value is not checked against any
                // import.
                this._ImportId = StructuralObject.SetValidValue(value, "ImportId");
                this.ReportPropertyChanged("ImportId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> PrimaryDeptId
        {
            get
            {
                return this._PrimaryDeptId;
            }
            set
            {
                this.ReportPropertyChanging("PrimaryDeptId");
                // No department entity is consulted, so an id with no matching department is
                // caught, if at all, only by the store on save.
                this._PrimaryDeptId = StructuralObject.SetValidValue(value, "PrimaryDeptId");
                this.ReportPropertyChanged("PrimaryDeptId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> LogonAttempts
        {
            get
            {
                return this._LogonAttempts;
            }
            set
            {
                this.ReportPropertyChanging("LogonAttempts");
                // LogonAttempts is nullable, so a caller that increments it must first treat null
                // as a starting value. Adding to a null int? yields null.
                this._LogonAttempts = StructuralObject.SetValidValue(value, "LogonAttempts");
                // Because the value is int?, incrementing a null LogonAttempts gives null; for
                // example, null + 1 stores null, not 1.
                this.ReportPropertyChanged("LogonAttempts");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IsADAccount
        {
            get
            {
                return this._IsADAccount;
            }
            set
            {
                this.ReportPropertyChanging("IsADAccount");
                // IsADAccount is text like the other flags; ADSearchValue is not required or
                // cleared based on it.
                this._IsADAccount = StructuralObject.SetValidValue(value, true, "IsADAccount");
                this.ReportPropertyChanged("IsADAccount");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ADSearchValue
        {
            get
            {
                return this._ADSearchValue;
            }
            set
            {
                this.ReportPropertyChanging("ADSearchValue");
                // Stored verbatim; no directory lookup happens in this setter.
                this._ADSearchValue = StructuralObject.SetValidValue(value, true, "ADSearchValue");
                this.ReportPropertyChanged("ADSearchValue");
            }
        }
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string GlobalID
        {
            get
            {
                return this._GlobalID;
            }
            set
            {
                this.ReportPropertyChanging("GlobalID");
                // GlobalID is a plain nullable string. No format or uniqueness rule is enforced in
                // this type.
                this._GlobalID = StructuralObject.SetValidValue(value, true, "GlobalID");
                // Last of the scalar setters; like the others, it reports on every assignment,
                // whether or not the value differs.
                this.ReportPropertyChanged("GlobalID");
            }
        }    
    }
}
