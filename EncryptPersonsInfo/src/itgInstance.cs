namespace EncryptPersonsInfo {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// Maps this class to the entity type itgInstance in the agSP conceptual model;
    /// IsReference=true makes data-contract serialization keep object identity, so one instance
    /// reached twice is written once and referenced afterwards.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="agSP", Name="itgInstance")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class itgInstance : EntityObject {
        /// <summary>
        /// Each backing field is written only through its property setter, which wraps the
        /// assignment in change notifications so the change tracker of the owning context sees
        /// every edit.
        /// </summary>
        private global::System.Guid _Id;

        private global::System.Int32 _DeptId;

        private global::System.String _Type;

        private global::System.String _Name;

        private global::System.String _Description;

        private global::System.String _RESTURL;

        private global::System.String _Login;

        private global::System.String _Password;

        private global::System.DateTime _DateUpdated;

        /// <summary>
        /// Nullable, so null means no updating user is recorded; the factory leaves it null.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _UpdateUserId;

        private global::System.Boolean _IsActive;

        /// <summary>
        /// Sets only the four non-nullable scalars; the string properties and UpdateUserId stay
        /// null until assigned. Example: CreateitgInstance(g, 5, now, true) yields Id g, DeptId 5,
        /// IsActive true, Name null.
        /// </summary>
        public static itgInstance CreateitgInstance(global::System.Guid id, global::System.Int32 deptId, global::System.DateTime dateUpdated, global::System.Boolean isActive) {
            return new itgInstance {
                                       Id = id,
                                       DeptId = deptId,
                                       DateUpdated = dateUpdated,
                                       IsActive = isActive
                                   };
        }

        /// <summary>
        /// EntityKeyProperty=true marks Id as the key that identifies this entity within its entity
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id {
            get { return _Id; }
            set {
                // Only the key setter skips equal values, so reassigning the same Guid raises no
                // notification and does not mark Id as modified.
                if (_Id != value) {
                    // Changing and Changed must bracket the assignment in this order so the
                    // tracker can capture the value before and after the change.
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, "Id");
                    ReportPropertyChanged("Id");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 DeptId {
            get { return _DeptId; }
            set {
                // Unlike Id, this setter and the ones below notify even when the new value equals
                // the old one, so assigning an unchanged value still reports the property as
                // changed.
                ReportPropertyChanging("DeptId");
                _DeptId = StructuralObject.SetValidValue(value, "DeptId");
                ReportPropertyChanged("DeptId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type {
            get { return _Type; }
            set {
                ReportPropertyChanging("Type");
                // The true argument allows null for this string, matching IsNullable=true; passing
                // false would make SetValidValue throw ConstraintException on null.
                _Type = StructuralObject.SetValidValue(value, true, "Type");
                ReportPropertyChanged("Type");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get { return _Name; }
            set {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get { return _Description; }
            set {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RESTURL {
            get { return _RESTURL; }
            set {
                ReportPropertyChanging("RESTURL");
                // Stored as an unvalidated string; SetValidValue checks only nullability, not
                // whether it is a well-formed URL.
                _RESTURL = StructuralObject.SetValidValue(value, true, "RESTURL");
                ReportPropertyChanged("RESTURL");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Login {
            get { return _Login; }
            set {
                ReportPropertyChanging("Login");
                _Login = StructuralObject.SetValidValue(value, true, "Login");
                ReportPropertyChanged("Login");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Password {
            get { return _Password; }
            set {
                ReportPropertyChanging("Password");
                // Kept like the other nullable strings: whatever string is assigned is held and
                // serialized through DataMember as given.
                _Password = StructuralObject.SetValidValue(value, true, "Password");
                ReportPropertyChanged("Password");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DateUpdated {
            get { return _DateUpdated; }
            set {
                ReportPropertyChanging("DateUpdated");
                // DateUpdated is not set automatically on edits; callers must assign it, and the
                // factory requires an initial value.
                _DateUpdated = StructuralObject.SetValidValue(value, "DateUpdated");
                ReportPropertyChanged("DateUpdated");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UpdateUserId {
            get { return _UpdateUserId; }
            set {
                ReportPropertyChanging("UpdateUserId");
                // The Nullable overload of SetValidValue accepts null here, matching
                // IsNullable=true.
                _UpdateUserId = StructuralObject.SetValidValue(value, "UpdateUserId");
                ReportPropertyChanged("UpdateUserId");
            }
        }

        /// <summary>
        /// Non-nullable, so a newly constructed object without the factory starts with false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActive {
            get { return _IsActive; }
            set {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value, "IsActive");
                ReportPropertyChanged("IsActive");
            }
        }
    }
}
